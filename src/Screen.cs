/*
 * Base for game screens: it inherits mouse input handling, keeps an event callback for signalling,
 * and offers empty Initialize, Update and Draw hooks to override.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace BuccaneerBombardment
{
	public class Screen:InputHandler
	{

		protected EventHandler screenEvent;
		
		public Screen(EventHandler theScreenEvent)
		{
			screenEvent = theScreenEvent;
		}
		
		public virtual void Initialize(int screenWidth, int screenHeight)
		{
		}
		
		public virtual void Update(float deltaTime)
		{
		}

		public virtual void Draw(SpriteBatch spriteBatch)
		{
		}

	}
}
