using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shaed
{
    /// <summary>
    /// A background placed by the camera: parallax 1 stays still on screen, 0 moves with the world.
    /// </summary>
    class Image
    {
        public Sprite sprite;
        public Vector2 position = Vector2.Zero;
        public float parallaxX = 0f;
        public float parallaxY = 0f;

        public Image(Texture2D texture)
        {
            sprite = new Sprite(texture, 0, 0, texture.Width, texture.Height);
        }
    }
}
