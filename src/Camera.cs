using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shaed.Scenes;

namespace Shaed
{
    /// <summary>
    /// The view of a scene: it centres on its parent and keeps inside the scene's bounds.
    /// </summary>
    class Camera
    {
        public Transform parent;
        /// <summary>
        /// The top-left of the view in world pixels.
        /// </summary>
        public Vector2 position = Vector2.Zero;
        float zoom = 1f;
        Scene scene;

        public Camera(Scene scene)
        {
            this.scene = scene;
        }

        public void Zoom(float zoom)
        {
            this.zoom = zoom;
        }

        public Rectangle GetView()
        {
            Viewport viewport = Program.game.GraphicsDevice.Viewport;
            return new Rectangle((int)position.X, (int)position.Y, (int)(viewport.Width / zoom), (int)(viewport.Height / zoom));
        }

        public void Update()
        {
            Rectangle view = GetView();
            // Where the scene is smaller than the view, Clamp keeps the view at its top-left.
            position.X = MathHelper.Clamp(parent.position.X - view.Width / 2f, scene.bounds.Left, scene.bounds.Right - view.Width);
            position.Y = MathHelper.Clamp(parent.position.Y - view.Height / 2f, scene.bounds.Top, scene.bounds.Bottom - view.Height);
        }

        public Matrix GetMatrix()
        {
            return Matrix.CreateTranslation(-position.X, -position.Y, 0f) * Matrix.CreateScale(zoom);
        }
    }
}
