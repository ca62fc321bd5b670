using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shaed.Scenes;
using RectangleF = System.Drawing.RectangleF;

namespace Shaed
{
    /// <summary>
    /// An object's box: bounds.Width x bounds.Height centred on its position, moved by bounds.X and
    /// bounds.Y. It falls by its gravity and moves by its velocity, stopped by tiles with collision,
    /// physical objects and, with borderCollision, the scene's bounds.
    /// </summary>
    class Collider
    {
        public bool enabled;
        public bool collider;
        public bool physical;
        public bool borderCollision;
        public Vector2 gravity = Vector2.Zero;
        public Vector2 velocity = Vector2.Zero;
        public float maxVelocity;
        public float mass;
        public float bounce;
        public Rectangle bounds;
        GameObject owner;

        public Collider(GameObject owner, int width, int height)
        {
            this.owner = owner;
            bounds = new Rectangle(0, 0, width, height);
        }

        public RectangleF GetBox()
        {
            return new RectangleF(owner.transform.position.X + bounds.X - bounds.Width / 2f, owner.transform.position.Y + bounds.Y - bounds.Height / 2f, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// Negative Y is up, so a negative gravity.Y pulls down. An axis that is stopped bounces
        /// back at bounce times its speed.
        /// </summary>
        public void Update()
        {
            velocity.Y -= gravity.Y;
            velocity.X = MathHelper.Clamp(velocity.X, -maxVelocity, maxVelocity);
            velocity.Y = MathHelper.Clamp(velocity.Y, -maxVelocity, maxVelocity);
            if (Step(velocity.X, 0))
            {
                velocity.X *= -bounce;
            }
            if (Step(0, velocity.Y))
            {
                velocity.Y *= -bounce;
            }
        }

        public void Move(float x, float y)
        {
            Step(x, 0);
            Step(0, y);
        }

        /// <summary>
        /// Moves the owner along one axis. Every enabled object whose box the step meets and the
        /// owner are told of the contact. A box that already overlaps the owner's does not stop it.
        /// Returns true when the step was stopped.
        /// </summary>
        bool Step(float x, float y)
        {
            if (x == 0 && y == 0)
            {
                return false;
            }
            Scene scene = owner.scene;
            RectangleF box = GetBox();
            RectangleF moved = box;
            moved.Offset(x, y);

            List<RectangleF> blocks = new List<RectangleF>();
            Rectangle area = new Rectangle((int)Math.Floor(moved.X), (int)Math.Floor(moved.Y), (int)moved.Width + 2, (int)moved.Height + 2);
            foreach (Tile tile in scene.map.GetTiles(area))
            {
                if (tile.collision)
                {
                    blocks.Add(ToBox(tile.bounds));
                }
            }
            List<GameObject> met = new List<GameObject>();
            foreach (GameObject other in scene.gameObjects)
            {
                RectangleF otherBox = other.collider.GetBox();
                if (other != owner && other.enabled && other.collider.enabled && otherBox.IntersectsWith(moved))
                {
                    met.Add(other);
                    if (other.collider.physical)
                    {
                        blocks.Add(otherBox);
                    }
                }
            }
            if (borderCollision)
            {
                RectangleF b = ToBox(scene.bounds);
                blocks.Add(new RectangleF(b.Left - b.Width, b.Top - b.Height, b.Width, 3 * b.Height));
                blocks.Add(new RectangleF(b.Right, b.Top - b.Height, b.Width, 3 * b.Height));
                blocks.Add(new RectangleF(b.Left - b.Width, b.Top - b.Height, 3 * b.Width, b.Height));
                blocks.Add(new RectangleF(b.Left - b.Width, b.Bottom, 3 * b.Width, b.Height));
            }

            bool stopped = false;
            foreach (RectangleF block in blocks)
            {
                if (block.IntersectsWith(moved) && !block.IntersectsWith(box))
                {
                    stopped = true;
                    if (x > 0) moved.X = Math.Min(moved.X, block.Left - box.Width);
                    if (x < 0) moved.X = Math.Max(moved.X, block.Right);
                    if (y > 0) moved.Y = Math.Min(moved.Y, block.Top - box.Height);
                    if (y < 0) moved.Y = Math.Max(moved.Y, block.Bottom);
                }
            }
            // Set from the box, so that an object stopped at a tile's edge stands exactly on it.
            if (x != 0)
            {
                owner.transform.position.X = moved.X - bounds.X + bounds.Width / 2f;
            }
            else
            {
                owner.transform.position.Y = moved.Y - bounds.Y + bounds.Height / 2f;
            }

            foreach (GameObject other in met)
            {
                other.OnCollision(owner);
                owner.OnCollision(other);
            }
            return stopped;
        }

        public static RectangleF ToBox(Rectangle rectangle)
        {
            return new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }
    }
}
