/*
 * Holds a 2D camera that eases its position toward a target each Update and builds the view matrix
 * for drawing and hit testing. Setting Position snaps both the current and the target position.
 * When Limits are set and the camera is neither zoomed nor rotated, the position is clamped so the
 * viewport stays inside them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BuccaneerBombardment
{
	public class GameCamera
	{
		private Viewport viewport;
		public Vector2 lastPosition;
		public Vector2 position;


		public int touchId;
		public bool isBeingDragged;
		
		
		protected Vector2 m_targetPosition;
		
		protected Vector2 m_position;
		private Rectangle? limits;
		
		
		public Vector2 Origin { get; set; }
		public Vector2 TargetPosition { get { return m_targetPosition; } set { m_targetPosition = value; } }
		public float Zoom { get; set; }
		public float Rotation { get; set; }
		
		
		
		public GameCamera(Viewport viewport)
		{
			position = new Vector2(0, 0);
			this.viewport = viewport;
			Origin = new Vector2(viewport.Width / 2f, viewport.Height / 2f);
			Zoom = 1f;
		}

		public void Update(float deltaTime)
		{
			lastPosition = position;
			// Closes 2.94·deltaTime of the gap each call; at 60 fps that is about 4.9% of the
			// remaining distance.
			position +=  (m_targetPosition - position) * deltaTime * 0.98f * 3;
			
			if (Limits != null && Zoom == 1 && Rotation == 0)
			{
				// With limits X=0, Width=2000 and an 800-wide viewport, X stays in 0..1200.
				position.X = MathHelper.Clamp(position.X,
				                              Limits.Value.X, Limits.Value.X + Limits.Value.Width - viewport.Width);
				position.Y = MathHelper.Clamp(position.Y,
				                              Limits.Value.Y, Limits.Value.Y + Limits.Value.Height - viewport.Height);
			}
			
		}

		public Matrix GetViewMatrix(Vector2 parallax)
		{

			// Applies the translation first, then rotation and zoom about Origin (the viewport
			// centre), then moves back.
			return Matrix.CreateTranslation(new Vector3(-Position * parallax, 0f)) *
					Matrix.CreateTranslation(new Vector3(-Origin, 0f)) *
					Matrix.CreateRotationZ(Rotation) *
					Matrix.CreateScale(Zoom, Zoom, 1f) *
					Matrix.CreateTranslation(new Vector3(Origin, 0f));
		  }

		  public Rectangle? Limits
		{
			get { return limits; }
			set
			{
				if (value != null)
				{
					// Widening the limits to at least the viewport size keeps the clamp's maximum
					// from falling below its minimum.
					limits = new Rectangle()
					{
						X = value.Value.X,
						Y = value.Value.Y,
						Width = Math.Max(viewport.Width, value.Value.Width),
						Height = Math.Max(viewport.Height, value.Value.Height)
					};

					// Re-assigning Position re-clamps it against the new limits and resets the
					// target.
					Position = Position;
				}
				else
				{
					limits = null;
				}
			}
		}

		public Vector2 Position
		{
			get { return position; }
			set
			{
				position = value;
				// Moving the target along with the position stops Update from easing the camera
				// back to an older target.
				m_targetPosition = position;
				if (Limits != null && Zoom == 1 && Rotation == 0)
				{
					position.X = MathHelper.Clamp(position.X,
					                              Limits.Value.X, Limits.Value.X + Limits.Value.Width - viewport.Width);
					position.Y = MathHelper.Clamp(position.Y,
					                              Limits.Value.Y, Limits.Value.Y + Limits.Value.Height - viewport.Height);
				}
			}
		}
	
	}
}
