/*
 * Drives the real game to the high-score screen, types a name with xdotool keys, and checks both
 * the name rules and the saved file. A second test checks that the file keeps the ten best scores
 * across two separate games.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BuccaneerBombardment.Tests
{
	public class HighScoreTests
	{
		[Fact]
		public void TypingEditsTheNameAndEnterSavesItWithTheScore()
		{
			File.Delete(HighScore.fileName);
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				foreach(int f in g.EndGameWith(300)) yield return f;
				yield return g.Key("BackSpace");
				Assert.Equal("", KeyboardHandler.playerName);
				// Space and then BackSpace cancel out, and the digit adds nothing, which leaves
				// ab.
				foreach(string key in new[] { "a", "b", "space", "BackSpace", "1" })
				{
					yield return g.Key(key);
				}
				yield return g.Xdotool("keydown shift");
				yield return g.Key("c");
				yield return g.Xdotool("keyup shift");
				Assert.Equal("abC", KeyboardHandler.playerName);
				// Fourteen presses add only twelve letters, so the name stops at fifteen
				// characters.
				for(int i = 0; i < 14; i++)
				{
					yield return g.Key("d");
				}
				Assert.Equal("abC" + new string('d', 12), KeyboardHandler.playerName);
				yield return g.Key("Return");
				Assert.Same(g.mainMenu, g.currentScreen);
				Assert.Equal("", KeyboardHandler.playerName);
				Assert.Equal(new[] { "300 abCdddddddddddd" }, File.ReadAllLines(HighScore.fileName));
			}
		}

		[Fact]
		public void TheTenBestScoresAreKeptHighestFirstAfterARestart()
		{
			// Writes ten lines scoring 100 down to 10, named p1 to p10.
			File.WriteAllLines(HighScore.fileName, Enumerable.Range(1, 10).Select(i => (110 - 10 * i) + " p" + i));
			ScriptedGame.Play(FirstGame);
			ScriptedGame.Play(SecondGame);

			static IEnumerable<int> FirstGame(ScriptedGame g)
			{
				foreach(int f in g.EndGameWith(55)) yield return f;
				// Enter with an empty name saves 55, which pushes out the 10.
				yield return g.Key("Return");
			}
			static IEnumerable<int> SecondGame(ScriptedGame g)
			{
				foreach(int f in g.EndGameWith(0)) yield return f;
				List<int> scores = g.highScore.bestScores.Select(s => s.Value).ToList();
				Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, scores);
			}
		}
	}
}
