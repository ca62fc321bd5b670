/*
 * The first playable level. The constructor sizes a 7700 by 1024 world with a 16-pixel tile map,
 * and adds two parallax layers and a camera. Load registers tile types keyed by pixel color,
 * builds the map from the level texture, and spawns objects wherever their marker colors appear.
 * It then places the player, points the camera at it, and creates the HP, PP and MP textboxes that
 * Wraeth fills each update. Update handles only Escape, parallax and the camera.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shaed.Objects;
using Shaed.Scenery;
using Shaed.Entities;

namespace Shaed.Scenes
{
    class Level : Scene
    {
        Textbox textHealth;
        Textbox textPlasma;
        Textbox textMagick;
        public static Texture2D level;

        public Level() : base()
        {
            name = "Level 1";
            // The world is 7700 pixels wide and 1024 tall. The tile map uses the same size with
            // 16-pixel tiles.
            bounds = new Rectangle(0, 0, 7700, 1024);
            map = new TileMap(bounds.Width, bounds.Height, 16);
            level = Assets.platformerLevel01;
            gameObjects = new List<GameObject>();
            backgroundColor = Color.DarkRed;

            Image bg = new Image(Assets.background);
            bg.sprite.depth = 0.01f;
            // The background gets the larger parallax factors (0.7, 0.9) and the foreground the
            // smaller ones (0.5, 0.8), and each gets its own sprite depth.
            bg.parallaxX = 0.7f;
            bg.parallaxY = 0.9f;
            backgrounds.Add(bg);

            Image fg = new Image(Assets.foreground);
            fg.sprite.depth = 0.02f;
            fg.parallaxX = 0.5f;
            fg.parallaxY = 0.8f;
            backgrounds.Add(fg);

            camera = new Camera(this);
            camera.Zoom(1.0f);

        }

        public override void Load()
        {
           

            // Each tile type ties a level-texture pixel color to a cell of the tiles sheet
            // (column, row, 16-pixel cells), a collision flag and a depth. Grass Roots and Dirt
            // use the colors that the earthen cloak makes passable.
            map.AddTileType("Grass", Assets.tiles, 7, 5, 16, false, "b4be8c", 0.01f);
            map.AddTileType("Grass Roots", Assets.tiles, 7, 6, 16, true, "dcd2c8", 0f);
            map.AddTileType("Dirt", Assets.tiles, 7, 7, 16, true, "64503c", 0f);
            map.AddTileType("Dirt Bottom", Assets.tiles, 7, 8, 16, false, "503e2a", 0f);

            map.AddTileType("Redwort Brick 1", Assets.tiles, 3, 1, 16, true, "ca8d77", 0f);
            map.AddTileType("Redwort Brick 2", Assets.tiles, 4, 1, 16, true, "b9564f", 0f);
            map.AddTileType("Redwort Brick 3", Assets.tiles, 5, 1, 16, true, "b8484b", 0f);

            map.AddTileType("Earthen Brick 1", Assets.tiles, 3, 2, 16, true, "1fa68d", 0f);
            map.AddTileType("Earthen Brick 2", Assets.tiles, 4, 2, 16, true, "0f9179", 0f);
            map.AddTileType("Earthen Brick 3", Assets.tiles, 5, 2, 16, true, "008169", 0f);

            map.AddTileType("Redwort Pillar 1", Assets.tiles, 2, 3, 16, false, "b985a5", 1f);
            map.AddTileType("Redwort Pillar 2", Assets.tiles, 2, 4, 16, false, "9e6c8b", 1f);
            map.AddTileType("Redwort Pillar 3", Assets.tiles, 2, 5, 16, false, "865674", 1f);

            map.AddTileType("Checker Top 1", Assets.tiles, 5, 6, 16, true, "393939", 0f);
            map.AddTileType("Checker Top 2", Assets.tiles, 6, 6, 16, true, "484848", 0f);
            map.AddTileType("Checker Bottom 1", Assets.tiles, 5, 7, 16, true, "565656", 0f);
            map.AddTileType("Checker Bottom 2", Assets.tiles, 6, 7, 16, true, "656565", 0f);

            map.AddTileType("Pipe Left 1", Assets.tiles, 1, 7, 16, true, "ce3a08", 0f);
            map.AddTileType("Pipe Right 1", Assets.tiles, 2, 7, 16, true, "bd3508", 0f);
            map.AddTileType("Pipe Left 2", Assets.tiles, 1, 8, 16, true, "b2340b", 0f);
            map.AddTileType("Pipe Right 2", Assets.tiles, 2, 8, 16, true, "a3300a", 0f);
            map.AddTileType("Pipe Left 3", Assets.tiles, 1, 9, 16, true, "9b2e0a", 0f);
            map.AddTileType("Pipe Right 3", Assets.tiles, 2, 9, 16, true, "882909", 0f);

            // The tile types above must be registered before this call so the texture's colors can
            // be matched.
            map.CreateMapFromTexture(level);
           
            // One object is added at each position returned for a marker color. The positions are
            // cast to int before placement.
            List<Vector2> balls = map.GetPositionsByColor(level, "51abf9");
            foreach(Vector2 c in balls)
            {
                AddGameObject(new Ball(), (int)c.X, (int)c.Y);
            }
            List<Vector2> powerup = map.GetPositionsByColor(level, "076951");
            foreach (Vector2 c in powerup)
            {
                AddGameObject(new Powerup(), (int)c.X, (int)c.Y);
            }         
            List<Vector2> brickEarthen = map.GetPositionsByColor(level, "1f4431");
            foreach (Vector2 c in brickEarthen)
            {
                AddGameObject(new Brick("Earthen"), (int)c.X, (int)c.Y);
            }
            List<Vector2> blockCoin = map.GetPositionsByColor(level, "6e3e56");
            foreach (Vector2 c in blockCoin)
            {
                AddGameObject(new CoinBlock(), (int)c.X, (int)c.Y);
            }
            List<Vector2> brickCrimson = map.GetPositionsByColor(level, "8d3a51");
            foreach (Vector2 c in brickCrimson)
            {
                AddGameObject(new Brick("Crimson"), (int)c.X, (int)c.Y);
            }
            List<Vector2> robotEnemy = map.GetPositionsByColor(level, "f95151");
            foreach (Vector2 r in robotEnemy)
            {
                AddGameObject(new RobotA(),(int)r.X,(int)r.Y);
            }
            List<Vector2> pipe = map.GetPositionsByColor(level, "e34009");
            foreach (Vector2 r in pipe)
            {
                // Pipes are offset half a tile (8 pixels) to the right of their marker pixel.
                AddGameObject(new Pipe(), (int)r.X+(map.tileWidth/2), (int)r.Y);
            }
            // The player is added after all spawned objects, at the fixed point (64, 900) rather
            // than from a marker; the camera then follows its transform.
            player = new Wraeth();
            AddGameObject(player, 64, 900);
            camera.parent = player.transform;

            // The names HP, PP and MP are what Wraeth.Update looks up to write the stats. The
            // boxes sit 60 pixels apart at scale 2.3.
            textHealth = new Textbox(Assets.font, 10f, 10f, "HP", "HEALTH:");
            textHealth.color = Color.Red;
            textHealth.scale = 2.3f;
            textboxes.Add(textHealth);

            textPlasma = new Textbox(Assets.font, 10f, 70f, "PP", "PLASMA:");
            textPlasma.color = Color.DarkMagenta;
            textPlasma.scale = 2.3f;
            textboxes.Add(textPlasma);

            textMagick = new Textbox(Assets.font, 10f, 130f, "MP", "MAGICK:");
            textMagick.color = Color.Blue;
            textMagick.scale = 2.3f;
            textboxes.Add(textMagick);
        }
        public override void Update(GameTime gameTime)
        {
            // Escape exits the whole game through the static Game in Program.
            if (Controller.IsKeyDown(Keys.Escape))
            {
                Program.game.Exit();
            }

            UpdateParallax();           

            camera.Update();
        }
        
    }
}
