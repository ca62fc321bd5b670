/*
 * Defines a static tile that breaks with a sound when "Wraeth" hits it from below.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Brick : GameObject
	{
		public Brick(string type)
		{
			name = "Brick";

			// Any other type string, including null, gets the second tile.
			if (type == "Crimson")
			{
				sprite = new Sprite(Assets.tiles, 8, 1, 16);
			}
			else
			{
				sprite = new Sprite(Assets.tiles, 8, 2, 16);
			}
			sprite.useLevelDepth = true;

			transform = new Transform(0, 0, 16, 16);

			collider = new Collider(this, 16, 16);
			collider.enabled = true;
			collider.physical = true;
			collider.collider = true;
			collider.borderCollision = true;
			collider.bounce = 0.8f;
		}


		/// <summary>
		/// Empty, so the collider is never stepped and the brick stays where it was placed.
		/// </summary>
		public override void Update()
		{
		}


		public override void OnCollision(GameObject gameObject)
		{
			if (gameObject.name == "Wraeth")
			{
				// Brick at Y 100 with height 16 breaks when Wraeth's Y is 117 or more, since 116 <
				// 117.
				if (transform.position.Y + transform.height < gameObject.transform.position.Y)
				{
					Assets.brick.Play();
					Destroy();
				}
			}
		}
	}
}
