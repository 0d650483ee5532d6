using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BuccaneerBombardment
{
	/// <summary>
	/// The level: pirates walk in from the right for the booties at the left. The event fires
	/// when no booty is left.
	/// </summary>
	public class GameLevel : Screen
	{
		public static Texture2D[] enemyTextures = new Texture2D[3];
		public static Animation hitAnimation;
		public static int score;
		/// <summary>
		/// Two clips a type, at 2i and 2i+1.
		/// </summary>
		public static SoundEffect[] deaths = new SoundEffect[6];
		public static SoundEffect[] falls = new SoundEffect[3];
		public static SoundEffect flick;
		public static SoundEffect skinnydodge;
		public static SoundEffect hulkstun;

		public List<Enemy> enemies = new List<Enemy>();
		public List<Booty> booties = new List<Booty>();
		public GameCamera gameCamera;
		Texture2D background;
		Texture2D bootyTexture;
		SpriteFont font;
		float spawnTimer;

		public GameLevel(ContentManager theContent, EventHandler theScreenEvent) : base(theScreenEvent)
		{
			enemyTextures[0] = theContent.Load<Texture2D>("normal_pirate");
			enemyTextures[1] = theContent.Load<Texture2D>("skinny_pirate");
			enemyTextures[2] = theContent.Load<Texture2D>("hulk_pirate");
			for(int i = 0; i < deaths.Length; i++)
			{
				deaths[i] = theContent.Load<SoundEffect>("death_" + i);
			}
			for(int i = 0; i < falls.Length; i++)
			{
				falls[i] = theContent.Load<SoundEffect>("fall_" + i);
			}
			flick = theContent.Load<SoundEffect>("flick");
			skinnydodge = theContent.Load<SoundEffect>("skinnydodge");
			hulkstun = theContent.Load<SoundEffect>("hulkstun");
			hitAnimation = new Animation(theContent.Load<Texture2D>("hit"), Enemy.width, Enemy.height, 0);
			background = theContent.Load<Texture2D>("level_bg");
			bootyTexture = theContent.Load<Texture2D>("booty");
			font = theContent.Load<SpriteFont>("font");

			// One screen wide, and two high: a screen of sky above the ground screen.
			gameCamera = new GameCamera(new Viewport(0, 0, Game1.screenWidth, Game1.screenHeight));
			gameCamera.Limits = new Rectangle(0, -Game1.screenHeight, Game1.screenWidth, 2 * Game1.screenHeight);
		}

		public override void Initialize(int screenWidth, int screenHeight)
		{
			score = 0;
			spawnTimer = 0;
			enemies.Clear();
			booties.Clear();
			// Inside the ground band of Enemy.setGoal, screenHeight/2 - 56 to screenHeight - 176.
			for(int i = 0; i < 3; i++)
			{
				Booty booty = new Booty(bootyTexture);
				booty.Spawn(new Vector2(150 + 50 * (i % 2), screenHeight/2 - 36 + 100 * i));
				booties.Add(booty);
			}
			gameCamera.Position = Vector2.Zero;
		}

		public override void Update(float deltaTime)
		{
			handleInput(deltaTime, enemies, gameCamera);
			hitAnimation.Update(deltaTime);

			spawnTimer += deltaTime;
			if(spawnTimer >= 2)
			{
				spawnTimer -= 2;
				spawnEnemy(Game1.rand.Next(0, 3));
			}

			foreach(Enemy e in enemies)
			{
				e.Update(deltaTime, booties);
				takeBooty(e);
			}
			foreach(Booty b in booties)
			{
				b.Update(deltaTime);
			}
			enemies.RemoveAll(e => !e.isAlive);
			booties.RemoveAll(b => !b.isAlive);
			gameCamera.Update(deltaTime);

			if(booties.Count == 0)
			{
				screenEvent.Invoke(this, new EventArgs());
			}
		}

		//------------------------------------------------------------------------------
		// A pirate of the given type comes in just off the right edge, somewhere in the ground band.
		public Enemy spawnEnemy(int type)
		{
			Enemy enemy;
			switch(type)
			{
				case 0: enemy = new NormalPirate(gameCamera); break;
				case 1: enemy = new SkinnyPirate(gameCamera); break;
				default: enemy = new HulkPirate(gameCamera); break;
			}
			enemy.Spawn(new Vector2(Game1.screenWidth, Game1.rand.Next(Game1.screenHeight/2 - 56, Game1.screenHeight - 176)));
			enemy.setGoal(booties);
			enemy.setVelocity();
			enemies.Add(enemy);
			return enemy;
		}

		//------------------------------------------------------------------------------
		// A walking pirate with no booty takes a booty on the ground that it touches.
		void takeBooty(Enemy e)
		{
			if(e.hasBooty || e.isTaken || e.isThrown || e.hasDodged || e.isStartled)
			{
				return;
			}
			foreach(Booty b in booties)
			{
				if(b.onGround && e.collisionCircle.Intersects(b.collisionCircle))
				{
					e.hasBooty = true;
					e.takenBooty = b;
					b.onGround = false;
					return;
				}
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			spriteBatch.Begin(SpriteSortMode.FrontToBack, null, null, null, null, null, gameCamera.GetViewMatrix(new Vector2(1)));
			spriteBatch.Draw(background, new Vector2(0, -Game1.screenHeight), null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
			foreach(Booty b in booties)
			{
				b.Draw(spriteBatch);
			}
			foreach(Enemy e in enemies)
			{
				e.Draw(spriteBatch);
				// The shared hit animation goes over a pirate in its dying row.
				if(e.rowIndex == 3)
				{
					hitAnimation.Draw(spriteBatch, new Vector2(e.hitBox.X, e.hitBox.Y), 0, e.getScale(), e.DrawDepth + 0.001f);
				}
			}
			spriteBatch.End();

			spriteBatch.Begin();
			spriteBatch.DrawString(font, "Score: " + score, new Vector2(20, 20), Color.White);
			spriteBatch.End();
		}
	}
}
