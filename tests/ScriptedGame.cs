using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BuccaneerBombardment.Tests
{
	/// <summary>
	/// Runs the real game loop, one step of a script before each Update. A step yields the number
	/// of frames to run before the next one. Buttons and keys are driven with xdotool; the pointer
	/// is moved with Mouse.SetPosition, since SDL loses a held button when xdotool moves it.
	/// </summary>
	public class ScriptedGame : Game1
	{
		IEnumerator<int> script;
		// The script starts once the window is up.
		int wait = 10;
		int frame;
		string lastXdotool = "";
		List<(int frame, Action action)> scheduled = new List<(int frame, Action action)>();

		public static void Play(Func<ScriptedGame, IEnumerable<int>> script)
		{
			// Not disposed: disposing a game shuts MonoGame's sound down for the whole process.
			ScriptedGame game = new ScriptedGame();
			game.script = script(game).GetEnumerator();
			game.Run();
		}

		protected override void Update(GameTime gameTime)
		{
			frame++;
			scheduled.FindAll(s => s.frame == frame).ForEach(s => s.action());
			// The X server can take a frame or two to apply a button, so the script goes on only
			// after an Update that saw it.
			if(!ButtonApplied())
			{
				wait = Math.Max(wait, 2);
			}
			if(wait-- <= 0)
			{
				if(!script.MoveNext())
				{
					Exit();
					return;
				}
				wait = script.Current - 1;
			}
			base.Update(gameTime);
		}

		public int Xdotool(string arguments)
		{
			Process.Start("xdotool", arguments).WaitForExit();
			lastXdotool = arguments;
			return 3;
		}

		bool ButtonApplied()
		{
			MouseState mouse = Mouse.GetState();
			ButtonState button = lastXdotool.EndsWith("3") ? mouse.RightButton : mouse.LeftButton;
			return !lastXdotool.StartsWith("mouse") || (button == ButtonState.Pressed) == lastXdotool.StartsWith("mousedown");
		}

		public int Press(Point point, int button = 1)
		{
			// The pointer gets there a frame before the button goes down, as with a real mouse.
			Mouse.SetPosition(point.X, point.Y);
			scheduled.Add((frame + 1, () => Xdotool($"mousedown {button}")));
			return 3;
		}

		public int MoveTo(Point point)
		{
			Mouse.SetPosition(point.X, point.Y);
			return 3;
		}

		public int Release(int button = 1)
		{
			return Xdotool($"mouseup {button}");
		}

		/// <summary>
		/// Presses a key (an xdotool key name) and lets it go a few frames later, as SDL takes
		/// a frame or two to hand keys on.
		/// </summary>
		public int Key(string key)
		{
			Xdotool($"keydown {key}");
			scheduled.Add((frame + 4, () => Xdotool($"keyup {key}")));
			return 8;
		}

		/// <summary>
		/// Ends a game with the given score, as the level does when its last booty is gone.
		/// </summary>
		public IEnumerable<int> EndGameWith(int score)
		{
			yield return StartLevel();
			GameLevel.score = score;
			gameLevel.booties.Clear();
			foreach(int f in Until(() => currentScreen == highScore)) yield return f;
		}

		/// <summary>
		/// Moves the mouse by (dx, dy) and lets the left button go in one go, as a flick does.
		/// </summary>
		public int Fling(int dx, int dy)
		{
			MouseState mouse = Mouse.GetState();
			Mouse.SetPosition(mouse.X + dx, mouse.Y + dy);
			return Release();
		}

		/// <summary>
		/// Starts a game as the menu's Play button does.
		/// </summary>
		public int StartLevel()
		{
			gameLevel.Initialize(screenWidth, screenHeight);
			currentScreen = gameLevel;
			return 1;
		}

		/// <summary>
		/// Frames to wait until the condition holds, one at a time, failing after ten seconds.
		/// </summary>
		public static IEnumerable<int> Until(Func<bool> condition)
		{
			for(int frame = 0; !condition(); frame++)
			{
				Assert.True(frame < 600, "timed out");
				yield return 1;
			}
		}
	}
}
