/*
 * Shows the finished game's score and the name being typed. On Enter it adds that pair to the
 * list, sorts the list, keeps ten and rewrites the file. Initialize must run before each visit,
 * because it reloads the list from the file, which is how scores outlast a run. The typed text is
 * shown from KeyboardHandler.playerName, but the saved entry uses name, and both are cleared after
 * saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// Takes the player's name for the game's score and keeps the ten best scores in a text file
	/// beside the program, a line each: the score, a space, the name.
	/// </summary>
	public class HighScore : Screen
	{
		public static string name = "";
		public static bool playerPressedEnter;
		public static string fileName = Path.Combine(AppContext.BaseDirectory, "highscores.txt");

		public List<KeyValuePair<string, int>> bestScores = new List<KeyValuePair<string, int>>();
		KeyboardHandler keyboardHandler = new KeyboardHandler();
		Texture2D mainMenuBackground;
		SpriteFont font;

		public HighScore(ContentManager theContent, EventHandler theScreenEvent) : base(theScreenEvent)
		{
			mainMenuBackground = theContent.Load<Texture2D>("menu_bg");
			font = theContent.Load<SpriteFont>("font");
		}

		public override void Initialize(int screenWidth, int screenHeight)
		{
			bestScores.Clear();
			if(File.Exists(fileName))
			{
				foreach(string line in File.ReadAllLines(fileName))
				{
					// With a limit of two, the line splits at its first space only, so a name may
					// hold spaces. Each line needs at least one space to give parts[1].
					string[] parts = line.Split(' ', 2);
					bestScores.Add(new KeyValuePair<string, int>(parts[1], int.Parse(parts[0])));
				}
			}
		}

		public override void Update(float deltaTime)
		{
			keyboardHandler.Update(deltaTime);

			if(playerPressedEnter)
			{
				bestScores.Add(new KeyValuePair<string, int>(name, GameLevel.score));
				// OrderByDescending is stable, so a new score equal to an old one goes below it.
				// With eleven entries, for example ten old ones plus 55, the lowest is dropped.
				bestScores = bestScores.OrderByDescending(s => s.Value).Take(10).ToList();
				File.WriteAllLines(fileName, bestScores.Select(s => s.Value + " " + s.Key));

				// Both names are cleared before the event fires, so the next visit starts with an
				// empty name.
				KeyboardHandler.playerName = "";
				name = "";
				playerPressedEnter = false;
				screenEvent.Invoke(this, new EventArgs());
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Begin();
			spriteBatch.Draw(mainMenuBackground, Vector2.Zero, Color.White);
			spriteBatch.DrawString(font, "Score: " + GameLevel.score, new Vector2(100, 60), Color.White);
			spriteBatch.DrawString(font, "Name: " + KeyboardHandler.playerName + "_", new Vector2(100, 110), Color.White);
			for(int i = 0; i < bestScores.Count; i++)
			{
				spriteBatch.DrawString(font, (i + 1) + ". " + bestScores[i].Key + "  " + bestScores[i].Value, new Vector2(100, 200 + 40 * i), Color.White);
			}
			spriteBatch.End();
		}
	}
}
