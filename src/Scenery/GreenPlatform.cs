/*
 * A moving platform that shifts itself by its collider velocity each update and turns around at x
 * 0 and at the scene width. Anything touching it is shoved along in its direction of travel.
 */
using Shaed;

namespace Shaed.Scenery
{
    class GreenPlatform : GameObject
    {
        public GreenPlatform() : base()
        {
            name = "green platform";
            transform = new Transform(0, 0, 64, 48);
            sprite = new Sprite(Assets.tiles, 1, 11, 16);
            sprite.depth = 0.0001f;
            sprite.bounds.Width = 64;
            sprite.bounds.Height = 48;

            collider = new Collider(this, 64, 32);
            collider.bounds.Y = -8;
            collider.enabled = true;
            collider.physical = true;
            collider.collider = true;
            collider.velocity.X = -0.5f;

        }
        public override void Update()
        {
            // Position is advanced directly here rather than through collider.Update. The platform
            // starts at -0.5 and, after its first turn, travels at 1 per update.
            transform.position.X += collider.velocity.X;
            transform.position.Y += collider.velocity.Y;
            // Only the sign and size are reset at the edges, so the platform may overshoot by one
            // step before turning.
            if (transform.position.X > scene.bounds.Width)
            {
                collider.velocity.X = -1f;
                
            }
            if (transform.position.X < 0)
            {
                collider.velocity.X = 1f;
              
            }
        }
        public override void OnCollision(GameObject gameObject)
        {
            if (collider.velocity.X > 0)
            {
                
                // Touching objects are pushed 2.15 per collision callback, faster than the
                // platform's own 1, in its current direction.
                gameObject.transform.Move(2.15f, 0f);
            }
            else
            {
                gameObject.transform.Move(-2.15f, 0f);
            }
        }
    }
}
