/*
 * An enemy robot patrols back and forth. When the player comes within detectionRadius pixels
 * horizontally, it heads toward them instead, hopping whenever it stands on a colliding tile. Each
 * Update runs the AI first, then damps horizontal velocity on the ground, then lets the collider
 * apply the motion and advances the animation. Chasing writes to collider.velocity, while patrol
 * steps go through collider.Move. CheckIfGrounded probes only the tile map, not other objects.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shaed.Scenes;

namespace Shaed.Entities
{
    class RobotA : Entity
    {
        Animation walking;
        Animation jumping;
        Animation ducking;
        Animation slicing;
        /// <summary>
        /// Subtracted from velocity.Y when a chase step starts on a colliding tile, so a grounded
        /// chase repeats the hop each update.
        /// </summary>
        int jumpPower = 15;
        float walkSpeed = 2.5f;
        /// <summary>
        /// Patrol counter. It rises toward walkLimit while walking right and falls toward
        /// -walkLimit while walking left. Starting at 3 with a limit of 15, the first right leg
        /// lasts 12 updates; each full left leg lasts 30.
        /// </summary>
        int walkClock = 3;
        int walkLimit = 15;

        float acceleration = 0.6f;
        int detectionRadius = 64;
        bool walkingRight = true;

        public RobotA() : base()
        {
            name = "Alphetron";
            speed = 3f;
            sprite = new Sprite(Assets.alphetron, 0, 0, 64, 64);
            sprite.depth = 0.4f;
            transform = new Transform(0, 0, 64, 64);
            // Puts the origin near the feet (56 of 64 pixels down) instead of at the centre that
            // the Transform constructor sets.
            transform.origin.Y = 56;
            collider = new Collider(this, 17, 16);
            collider.enabled = true;
            collider.physical = true;
            collider.collider = true;
            collider.borderCollision = true;
            collider.gravity.Y = -0.25f;
            collider.maxVelocity = 3.3f;
            collider.mass = 3f;
            collider.bounce = 0f;
            walking = new Animation("walking", sprite, new Rectangle[] { Sprite.GetBounds(1, 1, 64), Sprite.GetBounds(2, 1, 64), Sprite.GetBounds(3, 1, 64), Sprite.GetBounds(4, 1, 64), Sprite.GetBounds(3, 1, 64) });
            jumping = new Animation("jumping", sprite, new Rectangle[] { Sprite.GetBounds(1, 2, 64) });
            ducking = new Animation("ducking", sprite, new Rectangle[] { Sprite.GetBounds(2, 2, 64) });
            slicing = new Animation("slicing", sprite, new Rectangle[] { Sprite.GetBounds(1, 3, 64) });

            SetAnimation(walking);
        }
        public override void Update()
        {
            Ai();
            grounded = CheckIfGrounded();
            if (grounded)
            {
                if (collider.velocity.X != 0)
                {
                    // On the ground, horizontal velocity is cut to 1% each update, so sliding
                    // stops almost at once. In the air, velocity is kept.
                    collider.velocity.X *= 0.01f;
                }
            }
            collider.Update();
            animation.Update();
        }

        void Ai()
        {
            float x = 0; float y = 0;
            // Player is to the left and less than detectionRadius (64) pixels away: chase left.
            if (scene.player.transform.position.X < this.transform.position.X && scene.player.transform.position.X > this.transform.position.X-detectionRadius)
            {
                // Chasing left also winds walkClock down, held at -walkLimit, so the patrol
                // resumes from wherever the clock stands once the player leaves range.
                if (walkClock > -walkLimit)
                {
                    walkClock--;
                }
                collider.velocity.X -= acceleration;
                SetAnimation(walking);
                // The facing flip and the hop happen only when the tile probe finds ground. In the
                // air, only the acceleration applies.
                if (CheckIfGrounded())
                {
                    sprite.FlipHorizontal();
                    collider.velocity.Y -= jumpPower;
                }
                
            }
            else if (scene.player.transform.position.X > this.transform.position.X && scene.player.transform.position.X < this.transform.position.X + detectionRadius)
            {
                collider.velocity.X += acceleration;
                SetAnimation(walking);
                if (CheckIfGrounded())
                {
                    sprite.FlipHorizontal(false);
                    collider.velocity.Y -= jumpPower;
                }
            }
            else
            {
                
                if (walkingRight == true)
                { 
                        walkClock++;
                        x += walkSpeed;
                        SetAnimation(walking);
                        sprite.FlipHorizontal(false);
                      
                }
                else if(walkingRight == false)
                {
                        walkClock--;
                        x -= walkSpeed;
                        SetAnimation(walking);
                        sprite.FlipHorizontal();                    
                }
                // Reversal is checked after the step, so the clock reaches the limit before
                // turning. For example, walking right from 14, it steps to 15 and walkingRight
                // becomes false.
                if (walkClock >= walkLimit)
                { 
                    walkingRight = false; 
                }
                else if (walkClock <= -walkLimit)
                {
                    walkingRight = true;
                }
            }

            // Only the patrol branch sets x (walkSpeed 2.5). The chase branches leave x and y at 0
            // and act through velocity alone.
            collider.Move(x, y);
        }

        void Attack()
        {
            
        }

        public bool CheckIfGrounded()
        {
            // The probe box is the collider's size, placed at the transform position and shifted
            // up 5 pixels. Any overlapping tile with collision counts as ground; an empty list
            // gives false.
            List<Tile> under = scene.map.GetTiles(new Rectangle((int)transform.position.X, (int)transform.position.Y - 5, collider.bounds.Width, collider.bounds.Height));
            for (int i = 0; i < under.Count; i++)
            {
                if (under[i].collision)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
