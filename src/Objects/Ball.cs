/*
 * Defines a bouncing, animated physics object that begins with a random velocity and turns itself
 * off once it falls near the bottom of the scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Ball : GameObject
	{
		private Animation ball;

		public Ball()
		{
			name = "ball";
			sprite = new Sprite(Assets.powerups, 12, 3, 16);
			sprite.useLevelDepth = true;

			transform = new Transform(0, 0, 16, 16);

			collider = new Collider(this, 16, 16);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
			collider.bounce = 0.8f;
			// Each axis starts with a random speed between -3 and 3, so every ball sets off in its
			// own direction.
			collider.velocity.X = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.velocity.Y = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.gravity.Y = -0.27f;
			collider.maxVelocity = 5;
			collider.mass = 1;

			// Eight 16-pixel frames taken from the same row of the powerups sheet.
			ball = new Animation("ball", sprite, new Rectangle[] {
				Sprite.GetBounds(1, 3, 16),
				Sprite.GetBounds(2, 3, 16),
				Sprite.GetBounds(3, 3, 16),
				Sprite.GetBounds(4, 3, 16),
				Sprite.GetBounds(5, 3, 16),
				Sprite.GetBounds(6, 3, 16),
				Sprite.GetBounds(7, 3, 16),
				Sprite.GetBounds(8, 3, 16)});

			SetAnimation(ball);
		}


		public override void Update()
		{
			// With a bottom bound of 480, the ball is disabled once Y exceeds 464; the rest of
			// this Update still runs for the current frame.
			if (transform.position.Y > scene.bounds.Bottom - 16)
			{
				enabled = false;
			}

			collider.Update();

			animation.Update();
		}
	}
}
