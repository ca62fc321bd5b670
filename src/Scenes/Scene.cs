using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shaed.Scenery;
using RectangleF = System.Drawing.RectangleF;

namespace Shaed.Scenes
{
    /// <summary>
    /// A menu or a level: its map, objects, backgrounds, HUD and camera.
    /// </summary>
    class Scene
    {
        public string name;
        public Rectangle bounds;
        public TileMap map;
        public List<GameObject> gameObjects = new List<GameObject>();
        public List<GameObject> uiObjects = new List<GameObject>();
        public List<Image> backgrounds = new List<Image>();
        public List<Textbox> textboxes = new List<Textbox>();
        public Color backgroundColor = Color.Black;
        public Camera camera;
        public GameObject player;
        /// <summary>
        /// "Neutral" until a beet makes it "Earth".
        /// </summary>
        public string element = "Neutral";

        public virtual void Load()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public void AddGameObject(GameObject gameObject)
        {
            gameObject.scene = this;
            gameObjects.Add(gameObject);
        }

        public void AddGameObject(GameObject gameObject, int x, int y)
        {
            gameObject.transform.SetPosition(x, y);
            AddGameObject(gameObject);
        }

        public void AddUIObject(GameObject gameObject, int x, int y)
        {
            gameObject.scene = this;
            gameObject.transform.SetPosition(x, y);
            uiObjects.Add(gameObject);
        }

        /// <summary>
        /// Clicks each UI object whose drawn image holds the point.
        /// </summary>
        public void ClickUIObjects(Vector2 point)
        {
            foreach (GameObject gameObject in uiObjects.ToArray())
            {
                Vector2 corner = gameObject.transform.position - gameObject.transform.origin;
                Rectangle image = new Rectangle((int)corner.X, (int)corner.Y, gameObject.sprite.bounds.Width, gameObject.sprite.bounds.Height);
                if (image.Contains(point))
                {
                    gameObject.Click();
                }
            }
        }

        public void LoadScene(Scene scene)
        {
            Game.scene = scene;
            scene.Load();
        }

        /// <summary>
        /// Starts the scene afresh: Load builds its map, objects and HUD again.
        /// </summary>
        public void Reload()
        {
            gameObjects = new List<GameObject>();
            uiObjects = new List<GameObject>();
            textboxes = new List<Textbox>();
            element = "Neutral";
            Load();
        }

        /// <summary>
        /// Places each background at the camera's position times its parallax, so a background
        /// with a larger parallax moves slower on screen.
        /// </summary>
        public void UpdateParallax()
        {
            foreach (Image image in backgrounds)
            {
                image.position = camera.position * new Vector2(image.parallaxX, image.parallaxY);
            }
        }

        /// <summary>
        /// The game objects whose collider box meets the rectangle.
        /// </summary>
        public List<GameObject> GetGameObjects(Rectangle rectangle)
        {
            RectangleF box = Collider.ToBox(rectangle);
            return gameObjects.FindAll(gameObject => gameObject.collider.GetBox().IntersectsWith(box));
        }
    }
}
