using Microsoft.Xna.Framework.Graphics;
using Shaed.Scenes;

namespace Shaed
{
    /// <summary>
    /// Anything placed in a scene, drawn from its sprite at its transform.
    /// </summary>
    class GameObject
    {
        public string name;
        public Sprite sprite;
        public Sprite animage;
        public Transform transform;
        public Collider collider;
        public Animation animation;
        public string state;
        public int health = 100;
        public int plasma = 0;
        public int mana = 0;
        public int attackCooldown = 0;
        /// <summary>
        /// A disabled object is not updated.
        /// </summary>
        public bool enabled = true;
        public Scene scene;

        public virtual void Update()
        {
        }

        public virtual void OnCollision(GameObject gameObject)
        {
        }

        public virtual void Click()
        {
        }

        /// <summary>
        /// Takes the object out of its scene: it is no longer updated, drawn or met.
        /// </summary>
        public void Destroy()
        {
            scene.gameObjects.Remove(this);
        }

        /// <summary>
        /// Makes the animation current and playing; a switch to another one starts it at its first
        /// frame.
        /// </summary>
        public void SetAnimation(Animation animation)
        {
            if (this.animation != animation)
            {
                this.animation = animation;
                animation.Start();
            }
            animation.playing = true;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            sprite.Draw(spriteBatch, transform.position, transform.origin, transform.rotation, transform.scale);
        }
    }
}
