/*
 * Loads the content and builds the four screens once, then each frame updates and draws only
 * currentScreen. Each screen gets its own handler here, and that screen's event swaps
 * currentScreen. The level and the high-score screen are reinitialized as they are entered, while
 * the menu and how-to screens keep their state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// Loads the content, creates each screen once and switches between them when their events
	/// fire.
	/// </summary>
	public class Game1 : Game
	{
		/// <summary>
		/// The other screens and the spawn code read these as the play area's size, and the back
		/// buffer is set from them.
		/// </summary>
		public static int screenWidth = 1280;
		public static int screenHeight = 720;
		/// <summary>
		/// One generator is shared by the level's spawns and by the pirates' start frames.
		/// </summary>
		public static Random rand = new Random();
		public static SoundEffect click;

		GraphicsDeviceManager graphics;
		SpriteBatch spriteBatch;

		public Screen currentScreen;
		public MainMenu mainMenu;
		public HowToPlay howToPlay;
		public GameLevel gameLevel;
		public HighScore highScore;

		public Game1()
		{
			graphics = new GraphicsDeviceManager(this);
			graphics.PreferredBackBufferWidth = screenWidth;
			graphics.PreferredBackBufferHeight = screenHeight;
			Content.RootDirectory = "Content";
			IsMouseVisible = true;
		}

		protected override void LoadContent()
		{
			spriteBatch = new SpriteBatch(GraphicsDevice);
			click = Content.Load<SoundEffect>("click");

			mainMenu = new MainMenu(Content, MainMenuEvent);
			howToPlay = new HowToPlay(Content, HowToPlayEvent);
			gameLevel = new GameLevel(Content, GameLevelEvent);
			highScore = new HighScore(Content, HighScoreEvent);
			currentScreen = mainMenu;
		}

		protected override void Update(GameTime gameTime)
		{
			// Elapsed time is passed in seconds, for example about 0.0167 at 60 frames a second.
			currentScreen.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
			base.Update(gameTime);
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.Black);
			currentScreen.Draw(spriteBatch);
			base.Draw(gameTime);
		}

		//------------------------------------------------------------------------------
		// The main menu fires with the pressed button as the sender.
		void MainMenuEvent(object sender, EventArgs e)
		{
			// Any sender other than Play opens the how-to screen.
			if(sender == mainMenu.play)
			{
				// Score, pirates, booties and camera are reset before the level is shown.
				gameLevel.Initialize(screenWidth, screenHeight);
				currentScreen = gameLevel;
			}
			else
			{
				currentScreen = howToPlay;
			}
		}

		void HowToPlayEvent(object sender, EventArgs e)
		{
			currentScreen = mainMenu;
		}

		void GameLevelEvent(object sender, EventArgs e)
		{
			highScore.Initialize(screenWidth, screenHeight);
			currentScreen = highScore;
		}

		void HighScoreEvent(object sender, EventArgs e)
		{
			currentScreen = mainMenu;
		}
	}
}
