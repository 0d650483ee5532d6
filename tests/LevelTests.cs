/*
 * Scenario tests of the level. Each script starts a level, places pirates by hand with PirateAt,
 * drives the mouse, and then waits frame by frame for the expected state. They cover taking and
 * carrying a booty, how each pirate type answers presses, choosing among overlapping pirates,
 * flinging, soft drops and panning.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace BuccaneerBombardment.Tests
{
	public class LevelTests
	{
		// A pirate of the given type, moved from the right edge to a spot on screen; it walks on to
		// its booty from there.
		static Enemy PirateAt(GameLevel level, int type, Vector2 position)
		{
			Enemy pirate = level.spawnEnemy(type);
			// A fresh pirate starts at the right edge, so its goal lies to its left.
			Assert.True(pirate.velocity.X < 0);
			pirate.currentPosition = position;
			// Velocity is recomputed toward the goal from the new spot; otherwise the pirate would
			// keep the heading it was given at the right edge.
			pirate.setVelocity();
			return pirate;
		}

		// Leaves the last booty alone on the ground, with a pirate of the given type just right of
		// it, and waits until the pirate carries it off to the right.
		static IEnumerable<int> CarryingTheLastBooty(ScriptedGame g, int type)
		{
			yield return g.StartLevel();
			// Booty 0 remains, spawned at (150, 324): x is 150 + 50·0 and y is 720/2 − 36.
			g.gameLevel.booties.RemoveRange(1, 2);
			Booty booty = g.gameLevel.booties[0];
			Enemy pirate = PirateAt(g.gameLevel, type, booty.spawnPoint + new Vector2(30, 0));
			foreach(int f in ScriptedGame.Until(() => pirate.hasBooty)) yield return f;
			Assert.Same(booty, pirate.takenBooty);
			Assert.False(booty.onGround);
			// A positive X velocity marks the pirate heading right with the booty.
			foreach(int f in ScriptedGame.Until(() => pirate.velocity.X > 0)) yield return f;
		}

		[Fact]
		public void APirateTakesTheLastBootyOffTheRightEdgeAndTheGameEnds()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				foreach(int f in CarryingTheLastBooty(g, 0)) yield return f;
				Enemy pirate = g.gameLevel.enemies[0];
				// The carrier is moved 90 px past the right edge, and the test then expects the
				// booty list to empty and the high-score screen to open.
				pirate.currentPosition.X = Game1.screenWidth + 90;
				foreach(int f in ScriptedGame.Until(() => g.currentScreen == g.highScore)) yield return f;
				Assert.Empty(g.gameLevel.booties);
			}
		}

		[Fact]
		public void EachTypeIsGrabbedByItsOwnRule()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				yield return g.StartLevel();
				Enemy normal = PirateAt(g.gameLevel, 0, new Vector2(600, 400));
				Enemy skinny = PirateAt(g.gameLevel, 1, new Vector2(600, 540));
				Enemy hulk = PirateAt(g.gameLevel, 2, new Vector2(900, 500));
				// One frame runs so the level updates each pirate at its new spot before any
				// hitBox is read for a press.
				yield return 1;

				yield return g.Press(normal.hitBox.Center);
				Assert.True(normal.isTaken);
				yield return g.Release();

				// A skinny pirate dodges the first press and is grabbed on the second.
				yield return g.Press(skinny.hitBox.Center);
				Assert.True(skinny.hasDodged);
				Assert.False(skinny.isTaken);
				yield return g.Release();
				yield return g.Press(skinny.hitBox.Center);
				Assert.True(skinny.isTaken);
				yield return g.Release();

				// A hulk shows nothing on the first press, is startled by the second and is
				// grabbed on the third.
				yield return g.Press(hulk.hitBox.Center);
				Assert.False(hulk.isStartled);
				yield return g.Release();
				yield return g.Press(hulk.hitBox.Center);
				Assert.True(hulk.isStartled);
				Assert.False(hulk.isTaken);
				yield return g.Release();
				yield return g.Press(hulk.hitBox.Center);
				Assert.True(hulk.isTaken);
				yield return g.Release();
			}
		}

		[Fact]
		public void OfOverlappingPiratesThePressGrabsTheOneClosestToIt()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				yield return g.StartLevel();
				// Panned up into the sky, so the ground lies 200 px lower on screen.
				g.gameLevel.gameCamera.Position = new Vector2(0, -200);
				Enemy farther = PirateAt(g.gameLevel, 0, new Vector2(630, 380));
				Enemy closer = PirateAt(g.gameLevel, 0, new Vector2(600, 400));
				// Both are stopped so they stay overlapping until the press.
				farther.velocity = closer.velocity = Vector2.Zero;
				yield return 1;
				// With the camera at y −200, a world point shows 200 px lower on screen, so 200 is
				// added. The other pirate lies 30 px right of and 20 px above this one.
				yield return g.Press(closer.hitBox.Center + new Point(0, 200));
				Assert.True(closer.isTaken);
				Assert.False(farther.isTaken);
				yield return g.Release();
			}
		}

		[Fact]
		public void AFlungPirateThatLandsFastDiesAndScoresByItsType()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				yield return g.StartLevel();
				Enemy skinny = PirateAt(g.gameLevel, 1, new Vector2(600, 500));
				yield return 1;
				yield return g.Press(skinny.hitBox.Center);
				yield return g.Release();
				yield return g.Press(skinny.hitBox.Center);
				Assert.True(skinny.isTaken);
				// Moving up 200 px in the same step as the release makes this a throw.
				yield return g.Fling(0, -200);
				Assert.True(skinny.isThrown);
				foreach(int f in ScriptedGame.Until(() => skinny.rowIndex == 3)) yield return f;
				// The pirate has reached its dying row but is not yet scored; the 200 points
				// arrive when it is removed.
				Assert.Equal(0, GameLevel.score);
				foreach(int f in ScriptedGame.Until(() => !g.gameLevel.enemies.Contains(skinny))) yield return f;
				Assert.Equal(200, GameLevel.score);
			}
		}

		[Fact]
		public void ACarrierDroppedSoftlyLeavesItsBootyWhereItLandsAndPiratesComeForItAgain()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				foreach(int f in CarryingTheLastBooty(g, 1)) yield return f;
				Enemy skinny = g.gameLevel.enemies[0];
				Booty booty = skinny.takenBooty;
				yield return g.Press(skinny.hitBox.Center);
				Assert.True(skinny.isTaken);
				Point lifted = skinny.hitBox.Center;
				// Two 25 px steps lift it slowly, so the release is soft: the pirate lands alive,
				// startled and without its booty.
				yield return g.MoveTo(lifted - new Point(0, 25));
				yield return g.MoveTo(lifted - new Point(0, 50));
				yield return g.Release();
				foreach(int f in ScriptedGame.Until(() => !skinny.isThrown)) yield return f;
				Assert.True(skinny.isAlive);
				Assert.False(skinny.hasBooty);
				Assert.True(skinny.isStartled);
				yield return 1;
				Assert.True(booty.onGround);
				// The booty's spawnPoint sits at the pirate's landing spot, and Booty.Update keeps
				// it there while onGround, so pirates come for it again.
				Assert.Equal(skinny.currentPosition, booty.spawnPoint);
				foreach(int f in ScriptedGame.Until(() => skinny.hasBooty)) yield return f;
			}
		}

		[Fact]
		public void RightDraggingPansIntoTheSkyUpToTheLimits()
		{
			ScriptedGame.Play(Script);
			static IEnumerable<int> Script(ScriptedGame g)
			{
				yield return g.StartLevel();
				for(int drag = 0; drag < 2; drag++)
				{
					// Drags with the right button (3) from y 50 to 650, which is 600 px, twice.
					// The camera ends at the top limit, y −720, and goes no further.
					yield return g.Press(new Point(640, 50), 3);
					yield return g.MoveTo(new Point(700, 650));
					yield return g.Release(3);
				}
				Assert.Equal(new Vector2(0, -Game1.screenHeight), g.gameLevel.gameCamera.Position);
			}
		}
	}
}
