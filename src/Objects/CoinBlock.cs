/*
 * Defines a block that releases up to five coins, one for each hit "Wraeth" lands from below, and
 * then shows an emptied tile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class CoinBlock : GameObject
	{
		/// <summary>
		/// Remaining coins; counts down from 5 to 0 and never goes lower.
		/// </summary>
		private int contents = 5;

		public CoinBlock()
		{
			name = "Coin Block";

			sprite = new Sprite(Assets.tiles, 6, 1, 16);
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
					// The hit sound plays even after the block is empty.
					Assets.brick.Play();
					if (contents > 0)
					{
						// On the fifth hit contents is still 1, so the tile swaps before the last
						// coin spawns.
						if (contents == 1)
						{
							sprite = new Sprite(Assets.tiles, 7, 1, 16);
							sprite.useLevelDepth = true;
						}

						Coin coin = new Coin();
						coin.transform.position = transform.position;
						// Each coin spawns one tile above the block.
						coin.transform.position.Y = transform.position.Y - 16;
						scene.AddGameObject(coin);

						contents--;
					}
				}
			}
		}
	}
}
