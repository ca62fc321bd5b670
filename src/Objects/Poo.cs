/*
 * Defines a physics block drawn at fixed depth 2 rather than level depth, moved each frame by its
 * collider and with no collision response of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Poo : GameObject
	{
		private GameObject contents;

		public Poo()
		{
			name = "Poo";

			sprite = new Sprite(Assets.tiles, 6, 2, 16);
			sprite.useLevelDepth = false;
			// Fixed depth takes effect because level depth is turned off above.
			sprite.depth = 2;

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
			collider.Update();
		}
	}
}
