using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shaed.Scenes;

namespace Shaed
{
    /// <summary>
    /// The window and the loop: each update reads the controller, then runs the scene and its
    /// game objects; each draw shows the backgrounds, the world through the camera and the HUD.
    /// </summary>
    class Game : Microsoft.Xna.Framework.Game
    {
        public static Scene scene;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        public Game()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1920;
            graphics.PreferredBackBufferHeight = 1080;
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Assets.Load(GraphicsDevice);
            scene = new MainMenu();
            scene.Load();
        }

        protected override void Update(GameTime gameTime)
        {
            Controller.Update();
            UpdateScene(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// Runs the scene, then every enabled game object over a copy of the list. An object that
        /// was destroyed, or left behind by Reload or LoadScene, during this update is skipped.
        /// </summary>
        public static void UpdateScene(GameTime gameTime)
        {
            scene.Update(gameTime);
            foreach (GameObject gameObject in scene.gameObjects.ToArray())
            {
                if (gameObject.enabled && scene.gameObjects.Contains(gameObject))
                {
                    gameObject.Update();
                }
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(scene.backgroundColor);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, SamplerState.PointClamp, null, null, null, scene.camera.GetMatrix());
            foreach (Image image in scene.backgrounds.OrderBy(image => image.sprite.depth))
            {
                image.sprite.Draw(spriteBatch, image.position, Vector2.Zero, 0f, 1f);
            }
            // Tiles, UI objects and game objects are drawn in one order by depth, higher in front.
            List<(float depth, Action draw)> drawn = new List<(float depth, Action draw)>();
            if (scene.map != null)
            {
                foreach (Tile tile in scene.map.GetTiles(scene.camera.GetView()))
                {
                    drawn.Add((tile.sprite.depth, () => tile.sprite.Draw(spriteBatch, tile.bounds.Location.ToVector2(), Vector2.Zero, 0f, 1f)));
                }
            }
            foreach (GameObject gameObject in scene.uiObjects.Concat(scene.gameObjects))
            {
                drawn.Add((gameObject.sprite.GetDepth(), () => gameObject.Draw(spriteBatch)));
            }
            foreach ((float depth, Action draw) in drawn.OrderBy(d => d.depth))
            {
                draw();
            }
            spriteBatch.End();

            spriteBatch.Begin();
            foreach (Textbox textbox in scene.textboxes)
            {
                textbox.Draw(spriteBatch);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
