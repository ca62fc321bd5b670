using Microsoft.Xna.Framework;

namespace Shaed
{
    /// <summary>
    /// One cell of a tile map: the colour of its type, its sprite, its cell in world pixels, and
    /// whether it blocks.
    /// </summary>
    class Tile
    {
        public string colour;
        public Sprite sprite;
        public bool collision;
        public Rectangle bounds;

        public Tile(string colour, Sprite sprite, bool collision, Rectangle bounds)
        {
            this.colour = colour;
            this.sprite = sprite;
            this.collision = collision;
            this.bounds = bounds;
        }
    }
}
