/*
 * Menu tests start a fresh MainMenu, feed clicks and keys through Play, and check either the
 * scene's objects or the drawn result. Pixels are read from the 1920 by 1080 back buffer after
 * rendering frames, and compared with the first texel of an asset texture or with the LightBlue
 * the bare window shows. Escape is checked through private fields of MonoGame's Game, which are
 * reset so the shared game keeps running for later tests.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shaed.Entities;
using Shaed.Objects;
using Shaed.Scenes;
using Xunit;

namespace Shaed.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        static MainMenu StartMenu()
        {
            MainMenu menu = new MainMenu();
            menu.LoadScene(menu);
            return menu;
        }

        /// <summary>
        /// Draws and reads the pixel at (x, y) of the window: two frames, since after a present the
        /// back buffer holds the frame before.
        /// </summary>
        static Color ScreenPixel(int x, int y)
        {
            Program.game.RunOneFrame();
            Program.game.RunOneFrame();
            Color[] pixels = new Color[1920 * 1080];
            Program.game.GraphicsDevice.GetBackBufferData(pixels);
            // The buffer is row-major, 1920 pixels to a row, so pixel (x, y) is at y * 1920 + x.
            return pixels[y * 1920 + x];
        }

        static Color Colour(Texture2D texture)
        {
            Color[] pixels = new Color[texture.Width * texture.Height];
            texture.GetData(pixels);
            // The top-left texel stands for the colour a texture draws where it covers the screen.
            return pixels[0];
        }

        [Fact]
        public void TheGameStartsIntoTheMainMenu()
        {
            // The fixture stored the scene of the game's very first frame.
            Assert.IsType<MainMenu>(GameFixture.firstScene);
            StartMenu();
            Assert.Equal(Color.LightBlue, ScreenPixel(1900, 1060));
            Assert.Equal(Colour(Assets.mainMenuBackground), ScreenPixel(0, 0));
            Assert.Equal(Colour(Assets.mainMenuButton), ScreenPixel(868, 600));
            // The button's drawn area starts at x 868: one pixel to its left shows the window's
            // colour.
            Assert.Equal(Color.LightBlue, ScreenPixel(867, 600));
        }

        [Fact]
        public void AClickOnTheBackgroundDropsAPooInFrontOfTheMenu()
        {
            MainMenu menu = StartMenu();
            // Click passes a pressed-then-released mouse, so each click registers on release.
            Play.Click(100, 100);
            Play.Click(300, 200);
            // Only the moment the button comes up clicks.
            Play.Run(1);
            Assert.Equal(new[] { new Vector2(100, 100), new Vector2(300, 200) }, menu.gameObjects.OfType<Poo>().Select(poo => poo.transform.position));
            // The poo at (100, 100) draws over the menu background there.
            Assert.Equal(Colour(Assets.tiles), ScreenPixel(100, 100));
        }

        [Fact]
        public void PlayLoadsLevelOne()
        {
            StartMenu();
            // (900, 620) lies inside the button, whose left edge is at 868.
            Play.Click(900, 620);
            Play.Run(1);
            Level level = Assets.level01;
            Assert.Same(level, Game.scene);
            Assert.Equal(new[] { "HEALTH: 100", "PLASMA: 0", "MAGICK: 0" }, level.textboxes.Select(textbox => textbox.text));
            Assert.Equal(2, level.backgrounds.Count);
            Assert.NotEmpty(level.map.GetTiles(level.bounds));
            Assert.Single(level.gameObjects.OfType<RobotA>());
            // The camera is parented to the player's transform, so it follows the player.
            Assert.Same(level.player.transform, level.camera.parent);
        }

        [Fact]
        public void EscapeQuitsFromTheMenuAndFromTheLevel()
        {
            // Exit sets these private flags; reading _shouldExit shows whether Escape asked the
            // game to quit.
            FieldInfo shouldExit = typeof(Microsoft.Xna.Framework.Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo suppressDraw = typeof(Microsoft.Xna.Framework.Game).GetField("_suppressDraw", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (Scene scene in new Scene[] { new MainMenu(), new Level() })
            {
                scene.LoadScene(scene);
                // One empty update first, so that Escape is a fresh press.
                Play.Run(1);
                Assert.False((bool)shouldExit.GetValue(Program.game));
                Play.Run(1, Keys.Escape);
                Assert.True((bool)shouldExit.GetValue(Program.game));
                // The test goes on with the same game.
                shouldExit.SetValue(Program.game, false);
                // Both flags are cleared so the same game keeps updating and drawing for the next
                // scene and for later tests.
                suppressDraw.SetValue(Program.game, false);
            }
        }
    }
}
