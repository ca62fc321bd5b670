/*
 * Defines a collectible physics object that bounces with a random starting velocity and plays a
 * dripping animation. Touching the object named "Wraeth" sets the scene's element to "Earth",
 * plays the powerup sound and removes the beet. Falling past 16 above the scene's bottom also
 * removes it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Beet : GameObject
	{
		Animation dripping;

		public Beet()
		{
			name = "beet";
			sprite = new Sprite(Assets.powerups, 0, 0, 16);
			sprite.useLevelDepth = true;

			transform = new Transform(0, 0, 16, 16);

			collider = new Collider(this, 16, 16);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
			// Low bounce, so it settles quickly after landing, unlike the ball's 0.8.
			collider.bounce = 0.2f;
			collider.velocity.X = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.velocity.Y = Geometry.RandomFloat(-3.0f, 3.0f);
			collider.gravity.Y = -0.27f;
			collider.maxVelocity = 5;
			collider.mass = 1;

			dripping = new Animation("drippingBeet", sprite, new Rectangle[] {
				Sprite.GetBounds(1, 1, 16),
				Sprite.GetBounds(2, 1, 16),
				Sprite.GetBounds(3, 1, 16),
				Sprite.GetBounds(4, 1, 16),
				Sprite.GetBounds(5, 1, 16),
				Sprite.GetBounds(6, 1, 16),
				Sprite.GetBounds(7, 1, 16),
				Sprite.GetBounds(8, 1, 16)});

			SetAnimation(dripping);
		}


		public override void Update()
		{
			if (transform.position.Y > scene.bounds.Bottom - 16)
			{
				// Destroy does not return, so collider and animation updates still run this frame.
				Destroy();
			}

			collider.Update();

			animation.Update();
		}


		public override void OnCollision(GameObject gameObject)
		{
			// Matching is by exact name, so only the object named "Wraeth" collects it.
			if (gameObject.name == "Wraeth")
			{
				scene.element = "Earth";

				Assets.powerup.Play();

				Destroy();
			}
		}
	}
}
