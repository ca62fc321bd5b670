/*
 * Wraps a texture as a clickable game object whose sprite and transform match the texture's full
 * size, and runs a caller-supplied callback when clicked.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Shaed.Engine;

namespace Shaed.Engine.Prefabs
{
	class Button : GameObject
	{

		private readonly Func<string> Callback;

		public Button(Texture2D texture, Func<string> callback) : base()
		{
			Callback = callback;
			sprite = new Sprite(texture, 0, 0, texture.Bounds.Width, texture.Bounds.Height);
			transform = new Transform(0, 0, texture.Bounds.Width, texture.Bounds.Height);
			// A zero origin places the transform's position at the texture's corner instead of an
			// offset point.
			transform.origin = Vector2.Zero;
		}

		public override void Click()
		{
			Callback.Invoke();
		}

	}
}
