/*
 * Draws two fixed buttons over the menu background. Each frame, any button marked pressed becomes
 * a screen event whose sender is that button.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// The menu with Play and How to play; the event fires with the chosen button as its sender.
	/// </summary>
	public class MainMenu : Screen
	{
		Texture2D mainMenuBackground;
		Texture2D banner;
		public Button play;
		public Button howToPlay;
		List<Button> menuButtons = new List<Button>();

		public MainMenu(ContentManager theContent, EventHandler theScreenEvent) : base(theScreenEvent)
		{
			mainMenuBackground = theContent.Load<Texture2D>("menu_bg");
			banner = theContent.Load<Texture2D>("banner");
			// An x of 490 with a width of 300 centres both buttons on x 640, half of the 1280
			// screen.
			play = new Button(theContent.Load<Texture2D>("play_button"), new Rectangle(490, 200, 300, 100));
			howToPlay = new Button(theContent.Load<Texture2D>("how_to_play_button"), new Rectangle(490, 340, 300, 100));
			menuButtons.Add(play);
			menuButtons.Add(howToPlay);
		}

		public override void Update(float deltaTime)
		{
			handleMenuInput(menuButtons);

			foreach(Button b in menuButtons)
			{
				if(b.pressed)
				{
					// The flag is cleared before firing, so the same press is not reported again
					// when the menu is shown later.
					b.pressed = false;
					screenEvent.Invoke(b, new EventArgs());
				}
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Begin();
			spriteBatch.Draw(mainMenuBackground, Vector2.Zero, Color.White);
			foreach(Button b in menuButtons)
			{
				b.Draw(spriteBatch);
			}
			// The banner is drawn last, so it covers the bottom 160 px over anything beneath it.
			spriteBatch.Draw(banner, new Vector2(0, Game1.screenHeight - 160), Color.White);
			spriteBatch.End();
		}
	}
}
