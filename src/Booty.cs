using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// A booty the pirates come for. Rows: 0 lying, 1 dropped, 2 smashed.
	/// </summary>
	public class Booty : GameObject
	{
		public static int size = 64;

		public bool onGround;
		/// <summary>
		/// Where it lies on the ground; Enemy.setGoal sends pirates here.
		/// </summary>
		public Vector2 spawnPoint;

		public Booty(Texture2D sheet)
		{
			isAlive = true;
			scale = 1f;
			Width = size;
			Height = size;
			animation = new Animation(sheet, size, size, 0);
		}

		public void Spawn(Vector2 spawnPoint)
		{
			this.spawnPoint = spawnPoint;
			currentPosition = spawnPoint;
			BaseLine = spawnPoint;
			onGround = true;
		}

		public override void Update(float deltaTime)
		{
			animation.Update(deltaTime);
			// A booty dropped on a soft landing lies where it fell.
			if(onGround)
			{
				spawnPoint = currentPosition;
			}
		}
	}
}
