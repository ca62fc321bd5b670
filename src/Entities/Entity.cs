/*
 * Base class for the game's creatures. It holds the movement tuning that subclasses share
 * (additiveSpeed, speed, maxSpeed, speedMultiplier), plus alive and grounded flags. When a skin is
 * applied, it builds a sprite and four animations from a sheet of 64-pixel cells. Wraeth reaches
 * ChangeSkin through its own cloak change.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Shaed.Scenery;

namespace Shaed.Entities
{
    class Entity : GameObject
    {

        /// <summary>
        /// Wraeth raises this by speedMultiplier toward maxSpeed while it keeps moving, and resets
        /// it to speed when movement stops.
        /// </summary>
        public float additiveSpeed = 0f;
        Animation walking;
        Animation jumping;
        Animation ducking;
        Animation inflict;

        public bool alive = true;
        public float speed = 0.8f;
        public float maxSpeed = 3f;
        public float speedMultiplier = 0.01f;
        public bool grounded = true;

        public Entity():base()
        {
           
        }

        public void ChangeSkin(Texture2D wraeth)
        {

            animage = new Sprite(wraeth, 0, 0, 64);
            // Only the earthen sheet changes the map: tiles of these two pixel colors stop
            // colliding, so the wearer passes through them. Nothing here turns their collision
            // back on.
            if (wraeth == Assets.earthenWraeth)
            {
                TileMap.SetTileCollisionByColor("dcd2c8", false);
                TileMap.SetTileCollisionByColor("64503c", false); 
            }
            // Frames are 64-pixel cells addressed by column and row. Row 1 holds the five walk
            // frames; rows 2 and 3 hold single-frame poses.
            walking = new Animation("walking", animage, new Rectangle[] { Sprite.GetBounds(1, 1, 64), Sprite.GetBounds(2, 1, 64), Sprite.GetBounds(3, 1, 64), Sprite.GetBounds(4, 1, 64), Sprite.GetBounds(5, 1, 64) });
            jumping = new Animation("jumping", animage, new Rectangle[] { Sprite.GetBounds(1, 2, 64) });
            ducking = new Animation("ducking", animage, new Rectangle[] { Sprite.GetBounds(2, 2, 64) });
            inflict = new Animation("inflict", animage, new Rectangle[] { Sprite.GetBounds(1, 3, 64) });
        }
    }
}
