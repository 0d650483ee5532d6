/*
 * Shows a two-page how-to-play screen over the menu background, with an animated speech-box sprite
 * and a banner along the bottom. The constructor loads all textures once, and each frame Update
 * advances the sprite and steps through the pages on a touch. A touch on the second page returns
 * to the first page and raises the screen event. Draw shows whichever page the current enum value
 * indexes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using System.Collections.Generic;


namespace BuccaneerBombardment
{
    public class HowToPlay : Screen
    {
        /// <summary>
        /// The values' numeric order (first = 0, second = 1) doubles as the index into the
        /// howToPlay list in Draw.
        /// </summary>
        enum CurrentHowToPlay
        {
            first,
            second
        }
        /// <summary>
        /// Starts at its default value, first, so the screen opens on page one.
        /// </summary>
        CurrentHowToPlay currentHowToPlay;

        /// <summary>
        /// Holds the pages in display order; it needs at least as many entries as the enum has
        /// values.
        /// </summary>
        List<Texture2D> howToPlay = new List<Texture2D>();
        Texture2D mainMenuBackground;
        Texture2D banner;
        Texture2D howToPlay1;
        Texture2D howToPlay2;
        Animation shaman;

        public HowToPlay(ContentManager theContent, EventHandler theScreenEvent) : base(theScreenEvent)
        {
            howToPlay1 = theContent.Load<Texture2D>("how_to_play_1");
            howToPlay2 = theContent.Load<Texture2D>("how_to_play_2");
            mainMenuBackground = theContent.Load<Texture2D>("menu_bg");
            banner = theContent.Load<Texture2D>("banner");

            howToPlay.Add(theContent.Load<Texture2D>("how_to_play_1"));
            howToPlay.Add(theContent.Load<Texture2D>("how_to_play_2"));
            shaman = new Animation(theContent.Load<Texture2D>("speechbox_spritesheet"), 204, 204, 10);
        }

        public override void Initialize(int screenWidth, int screenHeight)
        {
        }

        public override void Update(float deltaTime)
        {
            shaman.Update(deltaTime);

            // The touch check comes from the base Screen class; one accepted touch advances
            // exactly one page.
            if (handleOneTouchInput())
            {
                if (currentHowToPlay == CurrentHowToPlay.first)
                {
                    currentHowToPlay = CurrentHowToPlay.second;
                }
                else if(currentHowToPlay == CurrentHowToPlay.second)
                {
                    // Resetting to the first page before raising the event means the next visit to
                    // this screen starts again at page one.
                    currentHowToPlay = CurrentHowToPlay.first;
                    screenEvent.Invoke(this, new EventArgs());
                }
                
            }

         
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(mainMenuBackground, Vector2.Zero, Color.White);
            // The enum is cast to an int to pick the page, so page one draws how_to_play_1 and
            // page two draws how_to_play_2.
            spriteBatch.Draw(howToPlay[(int)currentHowToPlay], new Vector2(260, 20), Color.White);
            shaman.Draw(spriteBatch, new Vector2(30, 470), 0, 1.2f, 1f);
            // The banner is anchored 160 pixels above the bottom edge given by Game1.screenHeight.
            spriteBatch.Draw(banner, new Vector2(0, Game1.screenHeight - 160), Color.White);
            spriteBatch.End();
        }
    }
}
