/*
 * Holds the state shared by sprites that can be dragged and thrown: position, physics vectors,
 * timers, animation row and life flags. currentPosition is the sprite's bottom-left corner, and
 * hitBox, collisionCircle and Draw all derive from it using Width and Height times scale. Setting
 * BaseLine also sets the draw depth, so objects lower on screen sort by their ground line.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace BuccaneerBombardment
{
	public class GameObject
	{
		public bool death;
		public Vector2 previousTouchLocation = new Vector2();
		/// <summary>
		/// Enemy.calculateThrow adds this, divided by scale, to acceleration on every call.
		/// </summary>
		public Vector2 gravity = new Vector2(0, 50);
		public Vector2 force;
		public Vector2 throwVelocity;

		public Vector2 acceleration;
		public int touchId;
		public Vector2 currentPosition;
		protected Vector2 goalPosition;
		public Vector2 velocity;

		public float distance;
		protected float speed;
		/// <summary>
		/// Counts frames, not seconds.
		/// </summary>
		protected int waitTimer;

		public int rowIndex;
		protected int animationIndex;
		protected float scale;

		protected int Width;
		protected int Height;


		public Vector2 origo = new Vector2();
		public Animation animation;

		public bool hasReset;
		public bool hasSpawned;
		public bool isAlive;
		public bool isThrown;

		protected float m_drawDepth;
		protected Vector2 m_baseLine;
		public Vector2 BaseLine 
		
		{ 
			get{ return m_baseLine;} 
			set 
			{
				m_baseLine = value;
				// For example, a ground line at Y 240 on a 480-high screen gives depth 0.5.
				m_drawDepth = m_baseLine.Y/Game1.screenHeight;
			} 
		}
		public float DrawDepth
		{
			get {return m_drawDepth;}
		}

		//---------------------------------------------------------------
		public GameObject ()
		{
		}

		//---------------------------------------------------------------
		public virtual void Update(float deltaTime)
		{	
		}
		
		//---------------------------------------------------------------
		public virtual void Spawn()
		{
		}

		//---------------------------------------------------------------
		public Rectangle hitBox
		{
			get 
			{
				// The box extends upward from the bottom-left position by the scaled height.
				return new Rectangle((int)currentPosition.X, (int)(currentPosition.Y-(Height*scale)),
				                     (int)(Width*scale), (int)(Height*scale));
			}
			
		}

		public CollisionCircle collisionCircle
		{
			get 
			{
				// Centred on the scaled sprite, with a radius of one third of the scaled width.
				return new CollisionCircle(new Vector2((int) (currentPosition.X+(Width*scale)/2), (int) (currentPosition.Y-(Height*scale)/2)), (Width*scale)/3);
			}
		}

		/// <summary>
		/// Draws the current frame of rowIndex with its top at Y - Height·scale, since
		/// currentPosition is the bottom-left corner.
		/// </summary>
		public void Draw(SpriteBatch spriteBatch)
		{
			animation.Draw(spriteBatch, new Vector2(currentPosition.X, currentPosition.Y - Height*scale), rowIndex, scale, DrawDepth);
		}

		public int getRowIndex()
		{
			return rowIndex;
		}
		
		//---------------------------------------------------------------
		public int getAnimationIndex()
		{
			return animationIndex;
		}
		
		//---------------------------------------------------------------
		protected bool getSpawnState()
		{
			return hasSpawned;
		}
		
		//---------------------------------------------------------------
		public float getScale()
		{
			return scale;
		}
		
		public void calculateDistance(Vector2 touchLocation)
		{
			// Dividing by scale measures distance in unscaled sprite units.
			distance = Vector2.Distance(origo, touchLocation) /scale;
		}
		
		public void resetFrame()
		{
			// Because of the hasReset guard, repeated calls (collisionResult calls this every
			// frame while dying) rewind the animation and the shared hit animation only once.
			if(!hasReset)
			{
				animation.currentFrame = 0;
				GameLevel.hitAnimation.currentFrame = 0;
				hasReset = true;
			}
		}
	}
}
