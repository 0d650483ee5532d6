using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// A sprite sheet whose frames run across it and whose rows run down it. Every row has the
	/// same number of frames, stepped at a steady rate.
	/// </summary>
	public class Animation
	{
		public int currentFrame;
		Texture2D sheet;
		int frameWidth;
		int frameHeight;
		int frameCount;
		float frameTime = 0.1f;
		float timer;

		public Animation(Texture2D sheet, int frameWidth, int frameHeight, int startFrame)
		{
			this.sheet = sheet;
			this.frameWidth = frameWidth;
			this.frameHeight = frameHeight;
			frameCount = sheet.Width / frameWidth;
			currentFrame = startFrame % frameCount;
		}

		public void Update(float deltaTime)
		{
			timer += deltaTime;
			while(timer >= frameTime)
			{
				timer -= frameTime;
				currentFrame = (currentFrame + 1) % frameCount;
			}
		}

		public void Draw(SpriteBatch spriteBatch, Vector2 position, int row, float scale, float layerDepth)
		{
			Rectangle source = new Rectangle(currentFrame * frameWidth, row * frameHeight, frameWidth, frameHeight);
			spriteBatch.Draw(sheet, position, source, Color.White, 0f, Vector2.Zero, scale, SpriteEffects.None, layerDepth);
		}
	}
}
