/*
 * Two circles overlap when the distance between their centres is less than the sum of their radii,
 * so circles that only touch do not overlap.
 */
using Microsoft.Xna.Framework;

namespace BuccaneerBombardment
{
	public class CollisionCircle
	{
		public Vector2 center;
		public float radius;

		public CollisionCircle(Vector2 center, float radius)
		{
			this.center = center;
			this.radius = radius;
		}

		public bool Intersects(CollisionCircle other)
		{
			return Vector2.Distance(center, other.center) < radius + other.radius;
		}
	}
}
