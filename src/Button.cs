using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// A menu button; InputHandler.handleMenuInput arms it (menuPressed) and sets pressed.
	/// </summary>
	public class Button
	{
		public Rectangle rectangle;
		public bool menuPressed;
		public bool pressed;
		Texture2D picture;

		public Button(Texture2D picture, Rectangle rectangle)
		{
			this.picture = picture;
			this.rectangle = rectangle;
		}

		public void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(picture, rectangle, Color.White);
		}
	}
}
