/*
 * Draws a named line of text with a FontStashSharp font at a position fixed at construction. Its
 * text, colour and scale can change between draws.
 */
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shaed
{
    /// <summary>
    /// A line of text drawn on screen, found by its name.
    /// </summary>
    class Textbox
    {
        public string name;
        public string text;
        public Color color = Color.White;
        public float scale = 1f;
        SpriteFontBase font;
        Vector2 position;

        public Textbox(SpriteFontBase font, float x, float y, string name, string text)
        {
            this.font = font;
            this.position = new Vector2(x, y);
            this.name = name;
            this.text = text;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // One scale value stretches both axes equally.
            spriteBatch.DrawString(font, text, position, color, scale: new Vector2(scale));
        }
    }
}
