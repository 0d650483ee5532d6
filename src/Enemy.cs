/*
 * Drives one enemy through a per-frame state machine chosen by its flags: walking left toward
 * booty on the ground, carrying booty off the right edge, being held, flying after a throw or a
 * dodge hop, and standing startled. Update picks exactly one branch each frame. The flight
 * branches call calculateThrow, which integrates gravity and hands a landing to collisionResult.
 * collisionResult then ends the dodge, kills the enemy on a hard fall, or drops its booty on a
 * soft one. setGoal and setVelocity are re-run after most state changes, and gameCamera must be
 * set before Update because setOrigo reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace BuccaneerBombardment
{
	public class Enemy : GameObject
	{


		/// <summary>
		/// Both sides come from screenWidth, so the static box is square, for example 64 by 64 at a
		/// width of 800; these statics are separate from the inherited Width and Height that hitBox
		/// and Draw use.
		/// </summary>
		public static int width = (int)(Game1.screenWidth*0.08);
		public static int height = (int)(Game1.screenWidth*0.08);

		public bool hasBooty;
		public bool isTaken;
		public bool hasDodged;
		public bool isStartled;
		
		/// <summary>
		/// Every read of this field sits behind a hasBooty check, so it only has to be valid while
		/// hasBooty is true.
		/// </summary>
		public Booty takenBooty;

		public GameCamera gameCamera;

		//------------------------------------------------------------------------------
		public Enemy()
		{
			hasDodged = false;
			isStartled = false;
			isAlive = true;
			hasBooty = false;
			isThrown = false;
			hasSpawned = false;
			isTaken = false;
			rowIndex = 0;
			waitTimer = 0;
		}


		//------------------------------------------------------------------------------
		public void Update(float deltaTime, List<Booty> booties)
		{	
			
			// Runs first so origo matches this frame's position before InputHandler measures touch
			// distances against it.
			setOrigo();
			
			animation.Update(deltaTime);

			// A dodge hop plays row 5 and flies ballistically; collisionResult counts the landing
			// pause and clears hasDodged.
			if(hasDodged && !isStartled)
			{
				previousTouchLocation = origo;
				rowIndex = 5;
				calculateThrow(deltaTime, booties);	
			}

			else if(isStartled)
			{
				// A startled enemy is pinned to its ground line while waitTimer counts frames;
				// after 70 Update calls it picks a new goal and walks again.
				previousTouchLocation = origo;
				rowIndex = 4;
				currentPosition = BaseLine;
				waitTimer++;
				if(waitTimer == 70)
				{
					isStartled = false;
					setGoal(booties);
					setVelocity();
					waitTimer = 0;
					touchId = 0;
				}

			}
			
			else if(!isTaken && !isThrown)
			{
				previousTouchLocation = origo;

				// Walking is leftward only: the enemy moves while it is right of its goal, and
				// BaseLine follows so the draw depth tracks the feet.
				if(currentPosition.X > goalPosition.X)
				{
					rowIndex = 0;
					currentPosition += velocity * deltaTime;
					BaseLine = currentPosition;
				}
				
				else if(hasBooty)
				{
					rowIndex = 2;
					// The carry goal is drawn once, when the carry starts.
					if(goalPosition.X != Game1.screenWidth + 100)
					{
						setGoal(booties);
					}
					setVelocity();
					currentPosition += velocity * deltaTime;
					BaseLine = currentPosition;
					takenBooty.currentPosition = currentPosition;
					takenBooty.BaseLine = BaseLine;
					// The carry goal X is screenWidth + 100, so the enemy and its booty are both
					// removed once they pass off the right edge.
					if(currentPosition.X >= goalPosition.X)
					{
						isAlive = false;
						takenBooty.isAlive = false;
					}
				}
				
				else
				{
					// Reached when the enemy is at or left of its goal without booty; the goal is
					// re-rolled every frame, and the enemy is removed only when no booty is on the
					// ground and it has reached the -150 exit.
					int onGroundCount = 0;

					setGoal(booties);
					setVelocity();
					
					foreach(Booty b in booties)
					{
						if(b.onGround)
						{
							onGroundCount++;
						}
					}
					if(onGroundCount == 0 && currentPosition.X <= goalPosition.X)
					{
						isAlive = false;
					}
				}
			}
			
			else 
			{
				if(isTaken)
				{
					// While held, X follows the drag but the ground line keeps its Y, so the
					// landing line and draw depth stay where the grab began.
					waitTimer = 0;

					if(hasBooty)
					{
						throwVelocity = Vector2.Zero;
						BaseLine = new Vector2(currentPosition.X, m_baseLine.Y);
						takenBooty.currentPosition = currentPosition;
						takenBooty.BaseLine = BaseLine;
					}
					
					else
					{
						rowIndex = 1;
						throwVelocity = Vector2.Zero;
						BaseLine = new Vector2(currentPosition.X, m_baseLine.Y);
					}
				}
				else if(isThrown)
				{
					if(hasBooty)
					{
						takenBooty.isThrown = true;
					}
					// force was already turned into throwVelocity by the input code, so it is
					// cleared here.
					force = Vector2.Zero;
					calculateThrow(deltaTime, booties);
				}
			}
		}

		//------------------------------------------------------------------------------
		public void Spawn(Vector2 spawnPoint)
		{
			currentPosition = spawnPoint;
			hasSpawned = true;
		}

		//------------------------------------------------------------------------------
		public void setGoal(List<Booty> booties)
		{
			// Three cases: carrying aims off the right edge, no ground booty aims off the left
			// edge at -150, otherwise the spawn point of a random ground booty. The random Y upper
			// bound is exclusive; at screenHeight 480 it falls in 184 to 303.
			List<Booty> onGroundList = new List<Booty>();
			int onGroundCount = 0;

			foreach(Booty b in booties)
			{
				if(b.onGround)
				{
					onGroundList.Add(b);
					onGroundCount++;
				}
			}
			
			if(hasBooty)
			{
				goalPosition.X = Game1.screenWidth + 100;
				goalPosition.Y = Game1.rand.Next(Game1.screenHeight/2 - 56, Game1.screenHeight - 176);
			}
			
			else if(onGroundCount == 0)
			{
				goalPosition.X = -150;
				goalPosition.Y = Game1.rand.Next(Game1.screenHeight/2 - 56, Game1.screenHeight - 176);
			}
			
			else
			{
				int randomIndex = Game1.rand.Next(0, onGroundList.Count);
				goalPosition = onGroundList[randomIndex].spawnPoint;
			}
		}
		
		//------------------------------------------------------------------------------
		public void setVelocity()
		{	
			// Moves in a straight line toward the goal at a fixed magnitude of speed.
			velocity = Vector2.Normalize(goalPosition - currentPosition) * speed;
		}

		//------------------------------------------------------------------------------
		public void calculateThrow(float deltaTime, List<Booty> booties)
		{
			// Acceleration itself grows by gravity/scale every call, so the fall speeds up faster
			// than constant gravity would; downward speed is capped at 800.
			acceleration +=  gravity / scale;
			
			throwVelocity += acceleration * deltaTime;
			if(throwVelocity.Y > 800)
			{
				throwVelocity.Y = 800;
			}
			currentPosition += throwVelocity * deltaTime;


			// Keeps the flight between X = 100 and the right edge minus half the sprite width.
			if(currentPosition.X >= Game1.screenWidth - Width/2)
			{
				currentPosition.X = Game1.screenWidth - Width/2;
			}
			if(currentPosition.X <= 100)
			{
				currentPosition.X = 100;
			}

			BaseLine = new Vector2(currentPosition.X, m_baseLine.Y);

			if(hasBooty)
			{
				// A carried booty that is already on the ground drags: the enemy loses half its
				// horizontal step and the booty slides slightly.
				if(takenBooty.onGround)
				{
					takenBooty.currentPosition.X -= throwVelocity.X * deltaTime * deltaTime;
					currentPosition.X -= throwVelocity.X * deltaTime * 0.5f;
				}
				else
				{
					takenBooty.currentPosition = currentPosition;
					takenBooty.BaseLine = BaseLine;
				}
			}


			// Y grows downward and currentPosition is the sprite's bottom, so reaching the ground
			// line counts as landing.
			if(currentPosition.Y >= BaseLine.Y)
			{
				collisionResult(deltaTime, booties);
			}
		}


		//------------------------------------------------------------------------------
		public void collisionResult(float deltaTime, List<Booty> booties)
		{
			// Landing from a dodge without booty: the enemy is frozen while calculateThrow keeps
			// calling here, and after 70 frames it walks again.
			if(hasDodged && !hasBooty)
			{
				acceleration = Vector2.Zero;
				throwVelocity = Vector2.Zero;
				currentPosition = BaseLine;
				waitTimer ++;
				if(waitTimer == 70)
				{
					hasDodged = false;
					currentPosition.Y = BaseLine.Y;
					acceleration = Vector2.Zero;
					throwVelocity = Vector2.Zero;
					setGoal(booties);
					setVelocity();
					waitTimer = 0;
				}
			}
			
			else if(throwVelocity.Y >= 600)
			{
				if(!death)
				{
					GameLevel.deaths[Game1.rand.Next(animationIndex * 2, animationIndex * 2 + 2)].Play();
					GameLevel.falls[animationIndex].Play();
					death = true;
				}
				rowIndex = 3;
				resetFrame();
				currentPosition.Y = BaseLine.Y;
				
				if(hasBooty)
				{
					takenBooty.rowIndex = 2;
					takenBooty.resetFrame();
					takenBooty.onGround = true;
					takenBooty.currentPosition.Y = currentPosition.Y;
				}

				waitTimer ++;
				if(waitTimer == 35)
				{
					isAlive = false;

					if(hasBooty)
					{
						takenBooty.isAlive = false;
					}

					waitTimer = 0;
					GameLevel.score += animationIndex*100 + 100;
				}
			}
			
			else
			{
				// A soft landing drops any carried booty at the enemy's feet, makes it startled,
				// and sends it back to walking.
				currentPosition.Y = BaseLine.Y;
				
				if(hasBooty)
				{
					takenBooty.currentPosition.Y = BaseLine.Y;
					takenBooty.currentPosition.X = currentPosition.X;
					takenBooty.rowIndex = 1;
					takenBooty.onGround = true;
					takenBooty.isThrown = false;
					hasBooty = false;
					isStartled = true;
				}
				
				acceleration = Vector2.Zero;
				throwVelocity = Vector2.Zero;
				isThrown = false;
				setGoal(booties);
				setVelocity();
			}
			
		}
		
		//------------------------------------------------------------------------------
		public void setOrigo()
		{
			// The centre of the scaled sprite (currentPosition is the bottom-left), moved into
			// screen space by the view matrix, so it can be compared with raw mouse coordinates.
			origo.X = currentPosition.X + (Width*scale) /2;
			origo.Y = currentPosition.Y - (Height*scale) /2 ;
			origo = Vector2.Transform(origo, gameCamera.GetViewMatrix(new Vector2(1)));
		}
		


	}
}
