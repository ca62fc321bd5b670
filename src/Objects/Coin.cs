/*
 * Defines a collectible coin that starts with a random velocity, spins through eight frames and is
 * removed past the scene's bottom. When it touches the object named "Wraeth", it plays the powerup
 * sound, adds one to that object's plasma count and destroys itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Coin : GameObject
	{
		Animation spinning;

		public Coin()
		{
			name = "coin";
			sprite = new Sprite(Assets.powerups, 0, 0, 16);
			sprite.useLevelDepth = true;

			transform = new Transform(0, 0, 16, 16);

			collider = new Collider(this, 16, 16);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
			// Low bounce keeps spawned coins from rebounding far off the block.
			collider.bounce = 0.2f;
			collider.velocity.X = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.velocity.Y = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.gravity.Y = -0.27f;
			collider.maxVelocity = 5;
			collider.mass = 1;

			spinning = new Animation("spinningCoin", sprite, new Rectangle[] {
				Sprite.GetBounds(1, 2, 16),
				Sprite.GetBounds(2, 2, 16),
				Sprite.GetBounds(3, 2, 16),
				Sprite.GetBounds(4, 2, 16),
				Sprite.GetBounds(5, 2, 16),
				Sprite.GetBounds(6, 2, 16),
				Sprite.GetBounds(7, 2, 16),
				Sprite.GetBounds(8, 2, 16)});

			SetAnimation(spinning);
		}


		public override void Update()
		{
			// Removed once Y exceeds 16 above the scene's bottom bound; updates below still run
			// this frame.
			if (transform.position.Y > scene.bounds.Bottom - 16)
			{
				Destroy();
			}
			
			collider.Update();

			animation.Update();
		}


		public override void OnCollision(GameObject gameObject)
		{
			if (gameObject.name == "Wraeth")
			{
				Assets.powerup.Play();

				// The count lives on the colliding object, so each coin adds exactly one before
				// being removed.
				gameObject.plasma++;
				Destroy();
			}
		}
	}
}
