/*
 * Menu tests: the window size at start, paging through the how-to screen on two visits, starting a
 * level with Play, and pressing Play but releasing elsewhere.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace BuccaneerBombardment.Tests
{
	public class MenuTests
	{
		static string Page(Game1 g)
		{
			// Reads the private currentHowToPlay field by reflection; its text names the page,
			// first or second.
			return typeof(HowToPlay).GetField("currentHowToPlay", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g.howToPlay).ToString();
		}

		[Fact]
		public void StartsOnTheMenuInAWindowOfTheScreenSize()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				// The client area matches the back buffer size set from screenWidth and
				// screenHeight.
				Assert.Equal(1280, g.Window.ClientBounds.Width);
				Assert.Equal(720, g.Window.ClientBounds.Height);
				Assert.Same(g.mainMenu, g.currentScreen);
				yield break;
			}
		}

		[Fact]
		public void HowToPlayShowsTwoPagesThenReturnsToTheMenuAndOpensOnTheFirstAgain()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				for(int visit = 0; visit < 2; visit++)
				{
					// The same spot, the how-to button's centre, is clicked on every page as well
					// as on the menu.
					yield return g.Press(g.mainMenu.howToPlay.rectangle.Center);
					yield return g.Release();
					Assert.Same(g.howToPlay, g.currentScreen);
					// This is checked on both visits, so each new visit must open on the first
					// page.
					Assert.Equal("first", Page(g));
					yield return g.Press(g.mainMenu.howToPlay.rectangle.Center);
					yield return g.Release();
					Assert.Equal("second", Page(g));
					yield return g.Press(g.mainMenu.howToPlay.rectangle.Center);
					yield return g.Release();
					Assert.Same(g.mainMenu, g.currentScreen);
				}
			}
		}

		[Fact]
		public void PlayStartsTheLevel()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				yield return g.Press(g.mainMenu.play.rectangle.Center);
				yield return g.Release();
				Assert.Same(g.gameLevel, g.currentScreen);
				Assert.Equal(3, g.gameLevel.booties.Count);
			}
		}

		[Fact]
		public void ReleasingAwayFromAButtonChoosesNothing()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				yield return g.Press(g.mainMenu.play.rectangle.Center);
				// Leaving the button before the release means no button is chosen.
				yield return g.MoveTo(new Microsoft.Xna.Framework.Point(100, 100));
				yield return g.Release();
				Assert.Same(g.mainMenu, g.currentScreen);
			}
		}
	}
}
