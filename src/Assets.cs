/*
 * Loads every texture, the font and the sounds from the Content folder into static fields, which
 * stay null until Load has run. Textures are read straight from PNG files through the graphics
 * device, so Load can only run once that device exists, as it does in Game.LoadContent. A missing
 * file stops Load partway, with the earlier fields already set.
 */
using System;
using System.IO;
using FontStashSharp;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Shaed.Scenes;

namespace Shaed
{
    /// <summary>
    /// Every texture, sound and font the game uses, loaded at run time from the Content folder.
    /// </summary>
    static class Assets
    {
        public static Texture2D mainMenuBackground;
        public static Texture2D mainMenuButton;
        public static Texture2D platformerLevel01;
        public static Texture2D background;
        public static Texture2D foreground;
        public static Texture2D tiles;
        public static Texture2D wraeth;
        public static Texture2D earthenWraeth;
        public static Texture2D alphetron;
        public static Texture2D powerups;
        public static Texture2D projectiles;
        public static SpriteFontBase font;
        public static SoundEffect wraethJump;
        public static SoundEffect brick;
        public static SoundEffect powerup;
        public static Level level01;

        /// <summary>
        /// Built from the program's base directory rather than the working directory, so the files
        /// are found however the game is started.
        /// </summary>
        static readonly string directory = Path.Combine(AppContext.BaseDirectory, "Content");

        public static void Load(GraphicsDevice graphicsDevice)
        {
            mainMenuBackground = LoadTexture(graphicsDevice, "mainMenuBackground");
            mainMenuButton = LoadTexture(graphicsDevice, "mainMenuButton");
            platformerLevel01 = LoadTexture(graphicsDevice, "platformerLevel01");
            background = LoadTexture(graphicsDevice, "background");
            foreground = LoadTexture(graphicsDevice, "foreground");
            tiles = LoadTexture(graphicsDevice, "tiles");
            wraeth = LoadTexture(graphicsDevice, "wraeth");
            earthenWraeth = LoadTexture(graphicsDevice, "earthenWraeth");
            alphetron = LoadTexture(graphicsDevice, "alphetron");
            powerups = LoadTexture(graphicsDevice, "powerups");
            projectiles = LoadTexture(graphicsDevice, "projectiles");

            // FontStashSharp renders glyphs from the TTF bytes as they are needed, and GetFont(16)
            // gives the 16-pixel size kept in font.
            FontSystem fontSystem = new FontSystem();
            fontSystem.AddFont(File.ReadAllBytes(Path.Combine(directory, "DejaVuSans.ttf")));
            font = fontSystem.GetFont(16);

            wraethJump = SoundEffect.FromFile(Path.Combine(directory, "wraethJump.wav"));
            brick = SoundEffect.FromFile(Path.Combine(directory, "brick.wav"));
            powerup = SoundEffect.FromFile(Path.Combine(directory, "powerup.wav"));

            // Made last: the level's constructor reads the textures above.
            level01 = new Level();
        }

        static Texture2D LoadTexture(GraphicsDevice graphicsDevice, string name)
        {
            // The name gets a .png extension inside the Content folder, so "tiles" reads
            // Content/tiles.png.
            return Texture2D.FromFile(graphicsDevice, Path.Combine(directory, name + ".png"));
        }
    }
}
