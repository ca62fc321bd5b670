/*
 * Defines a spinning physics projectile with a random starting velocity that lasts a fixed number
 * of frames and destroys any object named "Alphetron" it touches. Each Update steps physics,
 * advances the animation, then counts down the lifetime.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Projectile : GameObject
	{
		Animation spinning;
		/// <summary>
		/// Frames left before removal; decremented once per Update.
		/// </summary>
		int lifetime = 60;

		public Projectile()
		{
			name = "Projectile";
			sprite = new Sprite(Assets.projectiles, 0, 0, 15);
			sprite.useLevelDepth = true;

			// Uses 15-pixel frames, matching the projectiles sheet rather than the 16-pixel tiles.
			transform = new Transform(0, 0, 15, 15);

			collider = new Collider(this, 15, 15);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
			collider.bounce = 30.2f;
			collider.velocity.X = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.velocity.Y = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.gravity.Y = -0.27f;
			collider.maxVelocity = 5;
			collider.mass = 1;

			spinning = new Animation("spinningCoin", sprite, new Rectangle[] {
				Sprite.GetBounds(1, 1, 15),
				Sprite.GetBounds(2, 1, 15),
				Sprite.GetBounds(3, 1, 15),
				Sprite.GetBounds(4, 1, 15),
				Sprite.GetBounds(5, 1, 15),
				Sprite.GetBounds(6, 1, 15),
				Sprite.GetBounds(7, 1, 15),
				Sprite.GetBounds(8, 1, 15)});

			SetAnimation(spinning);
		}


		public override void Update()
		{
			collider.Update();

			animation.Update();

			lifetime--;
			// Starting at 60, lifetime reaches 0 after 60 updates and goes negative on the 61st,
			// which destroys the projectile.
			if (lifetime < 0)
			{
				Destroy();
			}
		}


		public override void OnCollision(GameObject gameObject)
		{
			// Only the target is destroyed; the projectile keeps flying until its lifetime runs
			// out.
			if (gameObject.name == "Alphetron")
			{
				gameObject.Destroy();
			}
		}
	}
}
