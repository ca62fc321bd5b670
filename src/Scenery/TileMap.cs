/*
 * Turns an image into a grid of tiles. Each pixel is one cell, and its RGB colour is looked up
 * among the types added with AddTileType, so the types must be added before CreateMapFromTexture
 * runs. The grid then answers which placed tiles meet a rectangle, for collision and drawing, and
 * where the cells of a colour lie.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shaed.Scenery
{
    /// <summary>
    /// A grid of square tiles built from an image, one pixel a cell, each pixel's colour ("rrggbb")
    /// picking a tile type.
    /// </summary>
    class TileMap
    {
        public int tileWidth;
        Tile[,] tiles;
        Dictionary<string, Tile> types = new Dictionary<string, Tile>();

        public TileMap(int width, int height, int tileSize)
        {
            tileWidth = tileSize;
            // Integer division drops a partial cell: a map 100 pixels wide with 16-pixel tiles has
            // 6 columns.
            tiles = new Tile[width / tileSize, height / tileSize];
        }

        /// <summary>
        /// The cell counts from 1, as in Sprite.GetBounds.
        /// </summary>
        public void AddTileType(string name, Texture2D texture, int column, int row, int size, bool collision, string colour, float depth)
        {
            Sprite sprite = new Sprite(texture, column, row, size);
            sprite.depth = depth;
            // A later type with the same colour replaces this one.
            types[colour] = new Tile(colour, sprite, collision, Rectangle.Empty);
        }

        public void CreateMapFromTexture(Texture2D texture)
        {
            // A fresh grid, so a rebuild clears the cells placed before it.
            tiles = new Tile[tiles.GetLength(0), tiles.GetLength(1)];
            Color[] pixels = GetPixels(texture);
            for (int i = 0; i < pixels.Length; i++)
            {
                // Pixels are row-major: in an image 10 pixels wide, pixel 23 is column 3, row 2.
                int x = i % texture.Width;
                int y = i / texture.Width;
                // Pixels beyond the grid and colours without a type leave the cell null.
                if (x < tiles.GetLength(0) && y < tiles.GetLength(1) && types.TryGetValue(ToHex(pixels[i]), out Tile type))
                {
                    // Each placed tile shares its type's sprite but has its own collision flag,
                    // which SetTileCollisionByColor changes and a rebuild resets.
                    tiles[x, y] = new Tile(type.colour, type.sprite, type.collision, new Rectangle(x * tileWidth, y * tileWidth, tileWidth, tileWidth));
                }
            }
        }

        /// <summary>
        /// The centre, in world pixels, of every cell whose pixel has the colour.
        /// </summary>
        public List<Vector2> GetPositionsByColor(Texture2D texture, string colour)
        {
            List<Vector2> positions = new List<Vector2>();
            Color[] pixels = GetPixels(texture);
            for (int i = 0; i < pixels.Length; i++)
            {
                if (ToHex(pixels[i]) == colour)
                {
                    // With 16-pixel tiles, column 3, row 2 gives (56, 40).
                    positions.Add(new Vector2(i % texture.Width * tileWidth + tileWidth / 2, i / texture.Width * tileWidth + tileWidth / 2));
                }
            }
            return positions;
        }

        /// <summary>
        /// The placed tiles whose cells meet the rectangle.
        /// </summary>
        public List<Tile> GetTiles(Rectangle rectangle)
        {
            List<Tile> found = new List<Tile>();
            // A right or bottom edge on a cell boundary reaches one cell further, which the
            // Intersects test drops: with 16-pixel tiles, (0, 0, 16, 16) looks at cells 0 and 1
            // but returns only cell 0.
            int right = Math.Min(tiles.GetLength(0) - 1, rectangle.Right / tileWidth);
            int bottom = Math.Min(tiles.GetLength(1) - 1, rectangle.Bottom / tileWidth);
            for (int x = Math.Max(0, rectangle.Left / tileWidth); x <= right; x++)
            {
                for (int y = Math.Max(0, rectangle.Top / tileWidth); y <= bottom; y++)
                {
                    if (tiles[x, y] != null && tiles[x, y].bounds.Intersects(rectangle))
                    {
                        found.Add(tiles[x, y]);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Sets the collision of every placed tile of the colour on the current scene's map.
        /// </summary>
        public static void SetTileCollisionByColor(string colour, bool collision)
        {
            // Works on the current scene's map, not on the instance it is called through.
            foreach (Tile tile in Game.scene.map.tiles)
            {
                if (tile != null && tile.colour == colour)
                {
                    tile.collision = collision;
                }
            }
        }

        static Color[] GetPixels(Texture2D texture)
        {
            Color[] pixels = new Color[texture.Width * texture.Height];
            texture.GetData(pixels);
            return pixels;
        }

        static string ToHex(Color colour)
        {
            // Alpha is ignored: red 255, green 0, blue 128 gives "ff0080".
            return colour.R.ToString("x2") + colour.G.ToString("x2") + colour.B.ToString("x2");
        }
    }
}
