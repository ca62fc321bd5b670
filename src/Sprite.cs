using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shaed
{
    /// <summary>
    /// A rectangle of a texture, drawn at a depth, higher in front.
    /// </summary>
    class Sprite
    {
        /// <summary>
        /// The one depth the level's objects are drawn at when they use it.
        /// </summary>
        public static float levelDepth = 0.5f;

        public Texture2D texture;
        public Rectangle bounds;
        public float depth = 0.5f;
        public bool useLevelDepth = false;
        public SpriteEffects effects = SpriteEffects.None;

        public Sprite(Texture2D texture, int column, int row, int size)
        {
            this.texture = texture;
            bounds = GetBounds(column, row, size);
        }

        public Sprite(Texture2D texture, int x, int y, int width, int height)
        {
            this.texture = texture;
            bounds = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// The cell at column and row of a sheet of square cells, counted from 1.
        /// </summary>
        public static Rectangle GetBounds(int column, int row, int size)
        {
            return new Rectangle((column - 1) * size, (row - 1) * size, size, size);
        }

        public float GetDepth()
        {
            return useLevelDepth ? levelDepth : depth;
        }

        /// <summary>
        /// Faces left.
        /// </summary>
        public void FlipHorizontal()
        {
            FlipHorizontal(true);
        }

        /// <summary>
        /// Faces left when true, right when false.
        /// </summary>
        public void FlipHorizontal(bool flip)
        {
            effects = flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, Vector2 origin, float rotation, float scale)
        {
            spriteBatch.Draw(texture, position, bounds, Color.White, rotation, origin, scale, effects, 0f);
        }
    }
}
