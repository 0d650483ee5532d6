using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BuccaneerBombardment.Tests
{
	/// <summary>
	/// Runs the real game loop, one step of a script before each Update. A step yields the number
	/// of frames to run before the next one. The mouse and keyboard are driven with xdotool.
	/// </summary>
	public class ScriptedGame : Game1
	{
		IEnumerator<int> script;
		int wait;

		public static void Play(Func<ScriptedGame, IEnumerable<int>> script)
		{
			// Not disposed: disposing a game shuts MonoGame's sound down for the whole process.
			ScriptedGame game = new ScriptedGame();
			game.script = script(game).GetEnumerator();
			game.Run();
		}

		protected override void Update(GameTime gameTime)
		{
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
			return 3;
		}

		public int Press(Point point, int button = 1)
		{
			Point p = point + Window.ClientBounds.Location;
			return Xdotool($"mousemove {p.X} {p.Y} mousedown {button}");
		}

		public int MoveTo(Point point)
		{
			Point p = point + Window.ClientBounds.Location;
			return Xdotool($"mousemove {p.X} {p.Y}");
		}

		public int Release(int button = 1)
		{
			return Xdotool($"mouseup {button}");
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
