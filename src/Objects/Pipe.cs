/*
 * Defines a 32-by-16 static pipe that plays the powerup sound when "Wraeth" stands on top of it
 * while in the "ducking" state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Pipe : GameObject
	{
		public static Texture2D destination;

		public Pipe()
		{
			name = "warp pipe";

			sprite = new Sprite(Assets.tiles, 0, 80, 32, 16);
			sprite.useLevelDepth = true;

			transform = new Transform(0, 0, 32, 16);
			// The pipe starts 16 pixels in from the left instead of at zero.
			transform.position.X = 16;

			collider = new Collider(this, 32, 16);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
		}


		/// <summary>
		/// Empty, so the collider is never stepped and the pipe does not move.
		/// </summary>
		public override void Update()
		{
		}


		public override void OnCollision(GameObject gameObject)
		{
			if (gameObject.name == "Wraeth")
			{
				// True when the pipe's top is at or below the player's bottom, meaning the player
				// is standing on it.
				if (transform.position.Y - transform.origin.Y >= gameObject.transform.position.Y - gameObject.transform.origin.Y + gameObject.transform.height)
				{
					// The state is compared by exact string, so only "ducking" triggers the sound.
					if (gameObject.state == "ducking")
					{
						Assets.powerup.Play();
					}
				}
			}
		}
	}
}
