/*
 * The player character. It reads the keyboard for walking, crawling, ducking, jumping and
 * shooting, and swaps to the earthen cloak the first time the scene's element is Earth. It reloads
 * the scene on death or on falling near the bottom bound, and writes health, plasma and magick
 * into the HP, PP and MP textboxes. Update runs, in order: the cooldown and animation reset,
 * Controls, the cloak check, ground damping, the death check, the HUD text, then the collider and
 * animation updates. ChangeCloak rebuilds the sprite and all five animations, so the current
 * animation must be set again afterwards. Touching an Alphetron robot either destroys it or costs
 * 5 health.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Shaed.Objects;

namespace Shaed.Entities
{
    class Wraeth: Entity
    {
        Animation walking;
        Animation jumping;
        Animation ducking;
        Animation crawling;
        Animation slicing;
        /// <summary>
        /// Subtracted from velocity.Y on every update Space is held while grounded.
        /// </summary>
        float jumpPower = 15;
        /// <summary>
        /// Starts as "Neutral" and becomes "Earth" on the first update the scene's element is
        /// Earth, so the cloak swap happens only once.
        /// </summary>
        public string element = "Neutral";
        int cloakClock = 0;
        /// <summary>
        /// Remembered so the fresh, unflipped sprite from a cloak change can be turned to match the
        /// last direction.
        /// </summary>
        bool facingLeft = false;
        public Wraeth()
       : base()
        {
            name = "Wraeth";
            speed = 0.8f;
            speedMultiplier = 0.1f;
            // Runs before transform and collider are created. It builds the sprite and the
            // animations that SetAnimation(walking) below relies on.
            ChangeCloak(Assets.wraeth);
            transform = new Transform(0,0,64,64);
            transform.origin.Y = 54;
            collider = new Collider(this,10,20);
            collider.enabled = true;
            collider.physical = true;
            collider.collider = true;
            collider.borderCollision = true;
            collider.gravity.Y = -0.25f;
            collider.maxVelocity = 5.8f;
            collider.mass = 3f;
            collider.bounce = 0f;
            SetAnimation(walking);

           
        }

        public override void Update()
        {
                // The cooldown drops by one per update. Once it reaches zero, walking is set every
                // update before Controls, which can then choose another animation. Ducking is kept,
                // so that A and D crawl while S is held.
                if (attackCooldown > 0)
                {
                    attackCooldown--;
                }
                else if (animation.name != "ducking")
                {
                    SetAnimation(walking);
                }
           
            
            Controls();

            if (scene.element == "Earth" && element == "Neutral")
            {
                ChangeCloak(Assets.earthenWraeth);
                SetAnimation(walking);
                // The new sprite starts facing right, so a left-facing Wraeth is flipped again
                // here.
                if (facingLeft)
                {
                    sprite.FlipHorizontal();
                    
                }
                // Setting this after the swap stops the check above from firing again on later
                // updates.
                element = "Earth";

            }
            grounded = CheckIfGrounded();
            if (grounded)
            {
                if (collider.velocity.X != 0)
                {
                    collider.velocity.X *= 0.01f;
                }
            }
            // Reaching within 18 pixels of the scene's bottom bound, or health at or below zero,
            // reloads the scene.
            if (transform.position.Y > scene.bounds.Bottom-18 || health <= 0)
            {
                scene.Reload();
                
            }
            // Boxes are matched by name, so the HP, PP and MP boxes that Level creates receive the
            // current values every update.
            foreach (Textbox t in Game.scene.textboxes)
            {
                if (t.name == "HP")
                {
                    t.text = ("HEALTH: " + health.ToString());
                }
                if (t.name == "PP")
                {
                    t.text = ("PLASMA: " + plasma.ToString());
                }
                if (t.name == "MP")
                {
                    t.text = ("MAGICK: " + mana.ToString());
                }
            }
                collider.Update();
            animation.Update();
        }

        /// <summary>
        /// Both sounds play with each shot. A projectile spawns at most once per 30 updates, since a
        /// shot sets attackCooldown to 30.
        /// </summary>
        void Attack()
        {
            if (attackCooldown <= 0)
            {
                Assets.wraethJump.Play();

                Assets.brick.Play();
                SetAnimation(slicing);
                attackCooldown = 30;


                Projectile p = new Projectile();
                // Vector2 is a struct, so this copies the position; the shot then starts 16 pixels
                // higher.
                p.transform.position = this.transform.position;
                p.transform.position.Y = transform.position.Y - 16;
                scene.AddGameObject(p);
            }
        }

        void Controls()
        {
            float x = 0; float y = 0;
            // While ducking on the ground, A and D crawl at a quarter of additiveSpeed; otherwise
            // they walk.
            if (!(animation.name == "ducking" && grounded == true))
            {
                // A and D are both checked. Holding both subtracts and then adds the same amount,
                // leaving x at 0, and D, checked last, decides the facing.
                if (Controller.IsKeyPressed(Keys.A))
                {
                    state = "walking left";
                    SetAnimation(walking);
                    sprite.FlipHorizontal(true);
                    x -= additiveSpeed;
                    facingLeft = true;
                }
                if (Controller.IsKeyPressed(Keys.D))
                {
                    state = "walking right";
                    SetAnimation(walking);
                    sprite.FlipHorizontal(false);
                    x += additiveSpeed;
                    facingLeft = false;
                }
                // state keeps its value between updates, so walking keeps accelerating until idle
                // resets it. With speed 0.8 and speedMultiplier 0.1, additiveSpeed goes 0.8, 0.9,
                // … and stops growing after about 22 updates at maxSpeed 3. Each step moves by the
                // value from before that update's increment.
                if (state == "walking left" || state == "walking right")
                {
                    if (additiveSpeed < maxSpeed)
                    {
                        additiveSpeed += speedMultiplier;
                    }
                }
                else
                {
                    // Any state other than walking, such as idle, ducking or a leftover crawl,
                    // resets the ramp to the base speed.
                    additiveSpeed = speed;
                }
            }
            else
            {
                if (Controller.IsKeyPressed(Keys.A))
                {
                    state = "crawling left";
                    SetAnimation(crawling);
                    sprite.FlipHorizontal(true);
                    x -= additiveSpeed/4;
                }
                if (Controller.IsKeyPressed(Keys.D))
                {
                    state = "crawling right";
                    SetAnimation(crawling);
                    sprite.FlipHorizontal(false);
                    x += additiveSpeed/4;
                }
                if (state == "crawling left" || state == "crawling right")
                {
                    if (additiveSpeed < maxSpeed)
                    {
                        additiveSpeed += speedMultiplier;
                    }
                }
                else
                {
                    additiveSpeed = speed;
                }

            }
            // S overrides the walk animation chosen above. Releasing S returns to walking.
            if (Controller.IsKeyPressed(Keys.S))
            {
                state = "ducking";
                SetAnimation(ducking);
            }
            else if (animation.name == "ducking")
            {
                SetAnimation(walking);
            }
            collider.Move(x, y);
            // Only with all four movement keys released does the character go idle: the animation
            // stops and the speed ramp restarts from speed.
            if (Controller.IsKeyReleased(Keys.W) && Controller.IsKeyReleased(Keys.A) && Controller.IsKeyReleased(Keys.S) && Controller.IsKeyReleased(Keys.D))
            {
                if (animation.name == "walking" || animation.name == "jumping" || animation.name == "ducking" || animation.name=="crawling")
                {
                    state = "idle";
                    animation.Stop();
                    additiveSpeed = speed;
                }
            }

            // Shift is read with IsKeyDown, so holding it fires again as soon as the 30-update
            // cooldown ends.
            if (Controller.IsKeyDown(Keys.LeftShift))
            {
                Attack();
            }
            if (Controller.IsKeyDown(Keys.Space))
            {
                if (grounded)
                {
                    Assets.wraethJump.Play();

                    collider.velocity.Y -= jumpPower;
                }
            }
            
            // Negative vertical velocity shows the jump pose unless ducking. The pose reverts to
            // walking once velocity.Y is zero or positive.
            if (animation.name != "ducking" && collider.velocity.Y < 0)
            {
                SetAnimation(jumping);
                
            }
            else if(animation.name == "jumping" && collider.velocity.Y >= 0)
            {
                SetAnimation(walking);
            }
        }

        public void ChangeCloak(Texture2D wraeth)
        {
            // The skin brings what the cloak's sheet does to the map (the earthen one digs).
            ChangeSkin(wraeth);
            // Replaces the sprite that ChangeSkin made with a new one on the same texture. The
            // animations below bind to this new sprite.
            sprite = new Sprite(wraeth, 0, 0, 64);
            walking = new Animation("walking", sprite, new Rectangle[] { Sprite.GetBounds(1, 1, 64), Sprite.GetBounds(2, 1, 64), Sprite.GetBounds(3, 1, 64), Sprite.GetBounds(4, 1, 64), Sprite.GetBounds(5, 1, 64) });
            jumping = new Animation("jumping", sprite, new Rectangle[] { Sprite.GetBounds(1, 2, 64) });
            ducking = new Animation("ducking", sprite, new Rectangle[] { Sprite.GetBounds(2, 2, 64) });
            crawling = new Animation("crawling", sprite, new Rectangle[] { Sprite.GetBounds(2, 2, 64), Sprite.GetBounds(3, 2, 64) });
            slicing = new Animation("slicing", sprite, new Rectangle[] { Sprite.GetBounds(1, 3, 64) });


        }

        public bool CheckIfGrounded()
        {
            // First, other objects in a box 16 pixels below the position: any object with an
            // enabled collider counts as ground.
            List<GameObject> stationaryGO = scene.GetGameObjects(new Rectangle((int)transform.position.X, (int)transform.position.Y + 16, collider.bounds.Width, collider.bounds.Height));
            for (int i = 0; i < stationaryGO.Count; i++)
            {
                if (stationaryGO[i].collider.enabled)
                {
                    return true;
                }
            }
            // Then tiles, in a box shifted 3 pixels left and 3 pixels narrower, at the position
            // itself. Any colliding tile counts.
            List<Tile> under = scene.map.GetTiles(new Rectangle((int)transform.position.X - 3, (int)transform.position.Y, collider.bounds.Width - 3, collider.bounds.Height));
            for (int i = 0; i < under.Count; i++)
            {
                if (under[i].collision)
                {
                    return true;
                }
                
            }
            return false;
        }

        public override void OnCollision(GameObject gameObject)
        {
            if (gameObject.name == "Alphetron")
            {
                // The robot is destroyed when its position is more than 16 pixels lower than this
                // one.
                if (gameObject.transform.position.Y > this.transform.position.Y+16)
                {
                    gameObject.Destroy();
                }
                else { 
                       // Otherwise the robot's vertical velocity drops by 9 and the player loses 5
                       // health, on each collision callback.
                       gameObject.collider.velocity.Y -= 9f;
                       health -= 5;
                     }
            }
        }
    }
}
