/*
 * Defines a block that releases one beet when "Wraeth" hits it from below, then shows an emptied
 * tile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Powerup : GameObject
	{
		/// <summary>
		/// Starts at 1, so the first qualifying hit both swaps the tile and spawns the beet.
		/// </summary>
		private int contents = 1;

		public Powerup()
		{
			name = "Powerup";

			sprite = new Sprite(Assets.tiles, 6, 2, 16);
			sprite.useLevelDepth = true;

			transform = new Transform(0, 0, 16, 16);

			collider = new Collider(this, 16, 16);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
			collider.bounce = 0.1f;
		}


		public override void Update()
		{
		}


		public override void OnCollision(GameObject gameObject)
		{
			if (gameObject.name == "Wraeth")
			{
				if (transform.position.Y + transform.height < gameObject.transform.position.Y)
				{
					// The sound plays on every qualifying hit, even once the block is empty.
					Assets.brick.Play();

					if (contents > 0)
					{
						if (contents == 1)
						{
							sprite = new Sprite(Assets.tiles, 7, 2, 16);
							sprite.useLevelDepth = true;
						}

						Beet beet = new Beet();
						beet.transform.position = transform.position;
						// The beet appears one tile above the block, then falls under its own
						// collider.
						beet.transform.position.Y = transform.position.Y - 16;
						scene.AddGameObject(beet);

						contents--;
					}
				}
			}
		}
	}
}
