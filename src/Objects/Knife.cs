/*
 * Defines a projectile type that keeps all of Projectile's behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Objects
{
	class Knife : Projectile
	{
		public Knife()
		{
		}
	}
}
