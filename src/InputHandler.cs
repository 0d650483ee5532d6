/*
 * Reads the mouse on every call, keeping the previous state, so press and release edges and
 * per-frame deltas can be found. Menu and one-touch input detect a press followed by a release. In
 * play, the right button pans the camera. A left press maps the mouse into world space, picks the
 * nearest hit enemy and applies a type-specific action. While held, the grabbed enemy follows the
 * mouse, and releasing throws it with the last frame's motion.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace BuccaneerBombardment
{
	public class InputHandler
	{

		Vector2 projectedVector = new Vector2();
		Vector2 cameraDelta = new Vector2();

		MouseState previousTouches;
		MouseState currentTouches;

		List<Enemy> hitEnemies;
		Enemy hitEnemy;
		Enemy previousHitEnemy;

		Point touchPoint;

		int previousTouchId;

		/// <summary>
		/// Latched from a press that hits an enemy until any release, so no other enemy is picked
		/// while one is held.
		/// </summary>
		bool hasEnemy;
		bool oneTouchClicked;
		
		public bool handleOneTouchInput()
		{
			previousTouches = currentTouches;
			currentTouches = Mouse.GetState();

			touchPoint = new Point(currentTouches.X, currentTouches.Y);
			
			if(currentTouches.LeftButton == ButtonState.Pressed)
			{
				oneTouchClicked  = true;
			}

			// Reports true once, on the first release after a press.
			if(currentTouches.LeftButton == ButtonState.Released && oneTouchClicked)
			{
				oneTouchClicked = false;
				return true;
			}

			return false;
		}


		//------------------------------------------------------------------------------
		public void handleMenuInput(List<Button> menuButtons)
		{
			previousTouches = currentTouches;
			currentTouches = Mouse.GetState();

			touchPoint = new Point(currentTouches.X, currentTouches.Y);
			
			// A button needs a press inside it and then a release inside it to count as pressed;
			// releasing outside leaves menuPressed set.
			foreach(Button b in menuButtons)
			{
				if(currentTouches.LeftButton == ButtonState.Pressed)
				{
					if(b.rectangle.Contains(touchPoint.X, touchPoint.Y) && !b.menuPressed)
					{
						Game1.click.Play();
						b.menuPressed = true;
					}
				}
				else if(currentTouches.LeftButton == ButtonState.Released)
				{
					if(b.rectangle.Contains(touchPoint.X, touchPoint.Y) && b.menuPressed)
					{
						b.pressed = true;
						b.menuPressed = false;
					}
				}
			}
		}


		//------------------------------------------------------------------------------
		public void handleInput(float deltaTime, List<Enemy> enemies, GameCamera gameCamera)
		{
			previousHitEnemy = hitEnemy;
			previousTouches = currentTouches;
			currentTouches = Mouse.GetState();

			if(currentTouches.RightButton == ButtonState.Pressed)
			{
				gameCamera.isBeingDragged = true;
			}

			if(currentTouches.RightButton == ButtonState.Pressed && gameCamera.isBeingDragged)
			{
				// Subtracting the mouse delta moves the view with the cursor; if clamping held the
				// camera still since its last Update, the delta is zeroed so a held enemy is not
				// shifted.
				cameraDelta = new Vector2(currentTouches.X - previousTouches.X, currentTouches.Y - previousTouches.Y);
				gameCamera.Position -= cameraDelta;
				if(gameCamera.position == gameCamera.lastPosition)
				{
					cameraDelta = Vector2.Zero;
				}
			}

			if(currentTouches.RightButton == ButtonState.Released && gameCamera.isBeingDragged)
			{
				gameCamera.isBeingDragged = false;
			}

			if(currentTouches.LeftButton == ButtonState.Pressed && !hasEnemy)
			{
				// Hit boxes are in world space, so the screen point is mapped back through the
				// inverse view matrix.
				projectedVector = Vector2.Transform(new Vector2(currentTouches.X, currentTouches.Y), Matrix.Invert(gameCamera.GetViewMatrix(new Vector2(1))));
				hitEnemies = new List<Enemy>();

				calculateHitEnemy(enemies, projectedVector);
				calculateOperation(hitEnemy, currentTouches, deltaTime);
			}

			if(hitEnemy != null)
			{
				if(currentTouches.LeftButton == ButtonState.Pressed && hasEnemy && hitEnemy.isTaken)
				{
					// Using last frame's mouse point moves the enemy by exactly the mouse delta.
					hitEnemy.previousTouchLocation = new Vector2(previousTouches.X, previousTouches.Y);
					hitEnemy.currentPosition += new Vector2(currentTouches.X - hitEnemy.previousTouchLocation.X, currentTouches.Y - hitEnemy.previousTouchLocation.Y);
					if(gameCamera.isBeingDragged)
					{
						hitEnemy.currentPosition.X -= cameraDelta.X;
					}
				}

				if(currentTouches.LeftButton == ButtonState.Released)
				{
					if(hasEnemy && hitEnemy.isTaken)
					{
						GameLevel.flick.Play();
						hitEnemy.isTaken = false;
						hitEnemy.isThrown = true;

						// The flick is the mouse movement over the last frame. Beyond 30 px on
						// either axis it is scaled up: force (60,0), scale 1 and deltaTime 1/60
						// give throwVelocity (360,0); smaller flicks are used as they are.
						hitEnemy.force = new Vector2(currentTouches.X, currentTouches.Y) - hitEnemy.previousTouchLocation;
						
						if(hitEnemy.force.X > 30 || hitEnemy.force.X < -30 || hitEnemy.force.Y > 30|| hitEnemy.force.Y < -30)
						{
							hitEnemy.acceleration = hitEnemy.force /hitEnemy.getScale();
							hitEnemy.throwVelocity = hitEnemy.acceleration / (deltaTime*10);
						}
						
						else
						{
							hitEnemy.acceleration = hitEnemy.force;
							hitEnemy.throwVelocity = hitEnemy.acceleration;
						}

						hitEnemy.currentPosition += hitEnemy.throwVelocity * deltaTime;
					}
					hasEnemy = false;
				}
			
			}
		}
		//------------------------------------------------------------------------------
		public Enemy compareDistance(Enemy enemy1, Enemy enemy2)
		{
			// The smaller distance wins; on a tie, the enemy with the larger ground Y wins, and if
			// that also ties, enemy1 wins.
			if(enemy1.distance < enemy2.distance)
			{
				return enemy1;
			}
			else if(enemy1.distance == enemy2.distance)
			{
				if(enemy1.BaseLine.Y >= enemy2.BaseLine.Y)
				{
					return enemy1;
				}
				else
				{
					return enemy2;
				}
			}
			return enemy2;
		}

		//------------------------------------------------------------------------------
		public void calculateHitEnemy(List<Enemy> enemies, Vector2 touchLocation)
		{		
			foreach(Enemy enemy in enemies)
			{

				if(enemy.hitBox.Contains((int)touchLocation.X, (int)touchLocation.Y))
				{
					hitEnemies.Add(enemy);
				}
			}
			
			if(hitEnemies.Count != 0)
			{
				hitEnemy = hitEnemies[0];
				// Distance uses the raw screen mouse point, which matches origo because setOrigo
				// maps origo into screen space.
				hitEnemy.calculateDistance(new Vector2(currentTouches.X, currentTouches.Y));

				foreach(Enemy e in hitEnemies)
				{
					if(hitEnemy != e)
					{
						e.calculateDistance(new Vector2(currentTouches.X, currentTouches.Y));
						hitEnemy = compareDistance(hitEnemy, e);
					}
				}
			}
		}
		
		//------------------------------------------------------------------------------
		public void calculateOperation(Enemy hitEnemy, MouseState touchState, float deltaTime)
		{
			if(hitEnemy != null)
			{	
				// Set for any hit enemy, even when its type takes no action.
				hasEnemy = true;

				switch(hitEnemy.getAnimationIndex())
				{
					case 0:	
					{
						if(hitEnemies.Count != 0 && !hitEnemy.isTaken && !hitEnemy.isThrown)
						{
							hitEnemy.isStartled = false;
							hitEnemy.isTaken = true;
						}

					} break;
					
					case 1:	
					{
						if(hitEnemies.Count != 0 && !hitEnemy.hasDodged && !hitEnemy.hasBooty && !hitEnemy.isStartled && !hitEnemy.isThrown)
						{
							GameLevel.skinnydodge.Play();
							hitEnemy.hasDodged = true;
							// Next(0,10) gives an even number half the time, so the hop goes right
							// or left with equal chance, always upward.
							if(Game1.rand.Next(0,10) % 2 == 0)
							{
								hitEnemy.acceleration = new Vector2(100,-100) / hitEnemy.getScale();
							}
							else
							{
								hitEnemy.acceleration = new Vector2(-100,-100) / hitEnemy.getScale();
							}
							hitEnemy.throwVelocity = hitEnemy.acceleration;
							hitEnemy.currentPosition += hitEnemy.throwVelocity * deltaTime;
						}
						else if(hitEnemies.Count != 0 && hitEnemy.hasDodged && !hitEnemy.isThrown || 
							      hitEnemies.Count != 0 && !hitEnemy.hasDodged && !hitEnemy.isThrown && hitEnemy.isStartled ||
							      hitEnemies.Count != 0 && !hitEnemy.hasDodged && !hitEnemy.isThrown && hitEnemy.hasBooty)
						{
							hitEnemy.isStartled = false;
							hitEnemy.hasDodged = false;
							hitEnemy.isTaken = true;
						}
					} break;
					
					case 2:	
					{	
						if(hitEnemies.Count != 0 && !hitEnemy.isStartled && !hitEnemy.hasBooty && !hitEnemy.isThrown)
						{
							// A calm, empty-handed type-2 enemy is stunned only if the previous
							// call hit it too and its touchId matches previousTouchId.
							if(previousHitEnemy == hitEnemy && previousHitEnemy.touchId == previousTouchId)
							{
								GameLevel.hulkstun.Play();
								hitEnemy.isStartled = true;
							}
						}
						else if(hitEnemies.Count != 0 && hitEnemy.isStartled && !hitEnemy.isThrown || hitEnemies.Count != 0 && !hitEnemy.isStartled  && !hitEnemy.isThrown && hitEnemy.hasBooty)
						{
								hitEnemy.isStartled = false;
								hitEnemy.isTaken = true;
						}
					} break;
			
					
					default: break;
				}
			}
		}



	}
}
