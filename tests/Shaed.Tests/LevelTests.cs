/*
 * Each test drives level 1 through the Play helpers: StartLevel gives a freshly loaded and settled
 * level, and Run steps whole updates with given keys held. Objects are placed by writing transform
 * positions and collider velocities directly, then the test asserts on the level's object list,
 * positions, velocities, text boxes and a count of playing sounds read by reflection. All tests
 * share the one Game of the "Game" collection and run one at a time, so each builds its own Level
 * rather than relying on the previous test's scene.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shaed.Entities;
using Shaed.Objects;
using Shaed.Scenery;
using Shaed.Scenes;
using Xunit;

namespace Shaed.Tests
{
    /// <summary>
    /// Level 1 as Level.Load builds it. The player spawns at (64, 900) and stands at 918 on Grass
    /// Roots; the coin block is at (200, 872), the powerup block at (296, 872), the Earthen brick
    /// at (392, 872), the Crimson brick at (456, 872), the pipe at (816, 888); the pit runs from
    /// x 960 to 1040.
    /// </summary>
    [Collection("Game")]
    public class LevelTests
    {
        /// <summary>
        /// How many sounds have been started and not yet collected by the game's loop.
        /// </summary>
        static int PlayingSounds()
        {
            // SoundEffectInstancePool is internal to the audio assembly, so it is looked up by
            // name from the assembly that holds SoundEffect.
            System.Type pool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
            // The static list of playing instances is read as a plain ICollection; its Count rises
            // when a sound starts and falls once the game's loop collects it.
            return ((ICollection)pool.GetField("_playingInstances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;
        }

        [Fact]
        public void TheLevelIsBuiltFromTheImageAndTheCameraFollowsThePlayer()
        {
            Level level = Play.StartLevel();
            Wraeth player = (Wraeth)level.player;
            Assert.Equal(new Vector2(64, 918), player.transform.position);
            Assert.True(player.grounded);
            Assert.Equal(new Vector2(200, 872), level.gameObjects.OfType<CoinBlock>().Single().transform.position);
            Assert.Equal(new Vector2(296, 872), level.gameObjects.OfType<Powerup>().Single().transform.position);
            Assert.Equal(new[] { 392f, 456f }, level.gameObjects.OfType<Brick>().Select(brick => brick.transform.position.X));
            Assert.Equal(new Vector2(816, 888), level.gameObjects.OfType<Pipe>().Single().transform.position);
            Assert.Single(level.gameObjects.OfType<Ball>());
            Assert.Single(level.gameObjects.OfType<RobotA>());

            // 3000 is far enough right that the camera follows the player instead of resting at
            // the level's left edge.
            player.transform.position.X = 3000;
            // Two updates let the camera and the backgrounds catch up with the moved player.
            Play.Run(2);
            // The level is lower than the window: the view keeps to its top.
            Assert.Equal(new Vector2(3000 - 960, 0), level.camera.position);
            // The two backgrounds scroll at 0.7 and 0.5 of the camera's x, giving parallax: at
            // camera x 2040 they sit at 1428 and 1020.
            Assert.Equal(level.camera.position.X * 0.7f, level.backgrounds[0].position.X);
            Assert.Equal(level.camera.position.X * 0.5f, level.backgrounds[1].position.X);
        }

        [Fact]
        public void ThePlayerWalksDucksCrawlsJumpsAndIdles()
        {
            Level level = Play.StartLevel();
            Wraeth player = (Wraeth)level.player;
            Play.Run(1, Keys.D);
            // From 64 at idle speed 0.8, one update of D moves the player to 64.8.
            Assert.Equal(64.8f, player.transform.position.X, 3);
            Play.Run(30, Keys.D);
            // Holding D for 30 updates raises the walking speed to about 3.
            Assert.InRange(player.additiveSpeed, 3f, 3.1f);
            Play.Run(1);
            // One update with no keys resets the state to idle and the speed back to 0.8.
            Assert.Equal(("idle", 0.8f), (player.state, player.additiveSpeed));

            Play.Run(1, Keys.S);
            Assert.Equal("ducking", player.animation.name);
            float x = player.transform.position.X;
            Play.Run(1, Keys.S, Keys.A);
            // Moving while ducking steps only 0.2 per update.
            Assert.Equal(x - 0.2f, player.transform.position.X, 3);

            // An empty update first, so that Space is a fresh press and not a held key.
            Play.Run(1);
            Play.Run(1, Keys.Space);
            Assert.True(player.collider.velocity.Y < 0);
            Play.Run(5);
            float velocity = player.collider.velocity.Y;
            // In the air a second press does not jump.
            Play.Run(1, Keys.Space);
            // The second Space changes nothing; the velocity only grows by the 0.25 it gains each
            // update in the air.
            Assert.Equal(velocity + 0.25f, player.collider.velocity.Y, 3);
        }

        [Fact]
        public void LeftShiftThrowsAProjectileThatRemovesARobotAndIsGoneAfter60Updates()
        {
            Level level = Play.StartLevel();
            int sounds = PlayingSounds();
            // One press, held for two updates, attacks once.
            Play.Run(2, Keys.LeftShift);
            // The starting count is taken after the level has settled, so the rise of two is from
            // this press alone.
            Assert.Equal(sounds + 2, PlayingSounds());
            // Releasing for one update lets the next LeftShift count as a new press.
            Play.Run(1);
            Play.Run(1, Keys.LeftShift);
            // Single fails unless exactly one projectile exists at this point.
            Projectile projectile = level.gameObjects.OfType<Projectile>().Single();
            Play.Run(57);
            Assert.Contains(projectile, level.gameObjects);
            Play.Run(1);
            // The projectile survives 57 further updates and is gone after one more.
            Assert.DoesNotContain(projectile, level.gameObjects);

            RobotA robot = level.gameObjects.OfType<RobotA>().Single();
            projectile = new Projectile();
            // 20 to the left of the robot, moving right at 5, it reaches the robot within the five
            // updates.
            level.AddGameObject(projectile, (int)robot.transform.position.X - 20, (int)robot.transform.position.Y);
            projectile.collider.velocity = new Vector2(5, 0);
            Play.Run(5);
            Assert.DoesNotContain(robot, level.gameObjects);
        }

        [Fact]
        public void ACoinBlockReleasesFiveCoinsAndACoinAddsPlasma()
        {
            Level level = Play.StartLevel();
            Wraeth player = (Wraeth)level.player;
            CoinBlock block = level.gameObjects.OfType<CoinBlock>().Single();
            player.transform.position = new Vector2(200, 918);
            // Seven jumps of 61 updates each; only five coins stay afterwards.
            for (int i = 0; i < 7; i++)
            {
                // The block is hit on the sixth update; each coin is then stopped where it is
                // released, on top of the block, so that none rolls away.
                Play.Run(1, Keys.Space);
                Play.Run(7);
                level.gameObjects.OfType<Coin>().ToList().ForEach(coin => coin.collider.velocity = Vector2.Zero);
                Play.Run(53);
            }
            Assert.Equal(5, level.gameObjects.OfType<Coin>().Count());
            // After the last coin the block's sprite shows the frame GetBounds(7, 1, 16) gives.
            Assert.Equal(Sprite.GetBounds(7, 1, 16), block.sprite.bounds);

            Coin coin = new Coin();
            coin.collider.velocity = Vector2.Zero;
            // 22 above the player's feet and with no velocity, the coin meets the player within
            // ten updates.
            level.AddGameObject(coin, 200, 896);
            Play.Run(10);
            Assert.Equal(1, player.plasma);
            Assert.Equal("PLASMA: " + player.plasma, level.textboxes.Single(textbox => textbox.name == "PP").text);
        }

        [Fact]
        public void ABeetMakesTheLevelEarthAndTheEarthenCloakDigs()
        {
            Level level = Play.StartLevel();
            Wraeth player = (Wraeth)level.player;
            player.transform.position = new Vector2(296, 918);
            // A tap of A faces the player left, which is why the sprite is later flipped; the
            // empty update after it makes Space a fresh press.
            Play.Run(1, Keys.A);
            Play.Run(1);
            Play.Run(1, Keys.Space);
            // Six updates bring the jump up to the powerup block at 872.
            Play.Run(6);
            Beet beet = level.gameObjects.OfType<Beet>().Single();
            beet.collider.velocity = Vector2.Zero;
            // The beet is stopped and set 20 above the player so it is picked up without moving.
            beet.transform.position = player.transform.position - new Vector2(0, 20);
            Play.Run(20);
            Assert.Equal("Earth", level.element);
            Assert.Same(Assets.earthenWraeth, player.sprite.texture);
            Assert.Equal(SpriteEffects.FlipHorizontally, player.sprite.effects);
            Play.Run(60);
            // Through Grass Roots and Dirt onto the Checker floor.
            Assert.Equal(982f, player.transform.position.Y);
        }

        [Fact]
        public void ABrickHitFromBelowBreaksAndOneLandedOnDoesNot()
        {
            Level level = Play.StartLevel();
            GameObject player = level.player;
            Brick[] bricks = level.gameObjects.OfType<Brick>().ToArray();
            player.transform.position = new Vector2(392, 918);
            Play.Run(1, Keys.Space);
            // Jumping at x 392 hits the Earthen brick from below.
            Play.Run(10);
            Assert.DoesNotContain(bricks[0], level.gameObjects);
            player.transform.position = new Vector2(456, 850);
            Play.Run(30);
            Assert.Contains(bricks[1], level.gameObjects);
            // Dropped from 850, the player comes to rest at 854, 18 above the brick's 872, so the
            // brick carries weight from above.
            Assert.Equal(854f, player.transform.position.Y);
        }

        [Fact]
        public void ARobotPatrolsChasesAndIsStompedOrHurtsThePlayer()
        {
            Level level = Play.StartLevel();
            GameObject player = level.player;
            RobotA robot = level.gameObjects.OfType<RobotA>().Single();
            float x = robot.transform.position.X;
            Play.Run(10);
            // The robot moves within ten updates with no player nearby.
            Assert.NotEqual(x, robot.transform.position.X);
            player.transform.position = new Vector2(robot.transform.position.X - 40, 918);
            Play.Run(1);
            // With the player 40 to its left, the robot turns toward it and leaps: velocity left
            // and upward.
            Assert.True(robot.collider.velocity.X < 0 && robot.collider.velocity.Y < 0);

            level = Play.StartLevel();
            robot = level.gameObjects.OfType<RobotA>().Single();
            // 18 above the robot is the height the player stands above a block, so the player
            // lands on it.
            level.player.transform.position = robot.transform.position - new Vector2(0, 18);
            Play.Run(1);
            Assert.DoesNotContain(robot, level.gameObjects);

            // A fresh level for each case keeps the robot and player from the earlier cases out of
            // the way.
            level = Play.StartLevel();
            robot = level.gameObjects.OfType<RobotA>().Single();
            level.player.transform.position = robot.transform.position - new Vector2(14, 2);
            // Moving the collider directly, with no update, pushes the player side-on into the
            // robot.
            level.player.collider.Move(2, 0);
            // The side hit takes 5 health from 100 and throws the robot up at -9.
            Assert.Equal(95, level.player.health);
            Assert.Equal(-9f, robot.collider.velocity.Y);
        }

        [Fact]
        public void FallingToTheBottomOrNoHealthStartsTheLevelAfresh()
        {
            Level level = Play.StartLevel();
            GameObject player = level.player;
            level.element = "Earth";
            // Element and a destroyed brick are changed before the restart so the test can see
            // them restored.
            level.gameObjects.OfType<Brick>().First().Destroy();
            Play.Run(1);
            player.health = 0;
            Play.Run(30);
            // After health 0 the level is rebuilt with a new player object.
            Assert.NotSame(player, level.player);
            Assert.Equal(("Neutral", 100), (level.element, level.player.health));
            // Both bricks are back, including the one destroyed above.
            Assert.Equal(2, level.gameObjects.OfType<Brick>().Count());
            // Grass Roots block again.
            Assert.Equal(new Vector2(64, 918), level.player.transform.position);

            player = level.player;
            // x 1000 is inside the pit from 960 to 1040, so the player falls to the bottom.
            player.transform.position = new Vector2(1000, 900);
            Play.Run(60);
            Assert.NotSame(player, level.player);
        }

        [Fact]
        public void DuckingOnAPipePlaysThePowerupSound()
        {
            Level level = Play.StartLevel();
            level.player.transform.position = new Vector2(816, 860);
            Play.Run(20);
            // The player comes to rest at 870, 18 above the pipe's 888.
            Assert.Equal(870f, level.player.transform.position.Y);
            int sounds = PlayingSounds();
            Play.Run(3);
            // Standing on the pipe starts no sounds; only ducking on it does.
            Assert.Equal(sounds, PlayingSounds());
            Play.Run(1, Keys.S);
            Assert.Equal(sounds + 1, PlayingSounds());
        }

        [Fact]
        public void BallsBounceAndOneFallenPastTheBottomIsDisabled()
        {
            Level level = Play.StartLevel();
            Ball ball = level.gameObjects.OfType<Ball>().Single();
            // x 1128 is past the pit's right edge at 1040, so the ball falls onto ground.
            ball.transform.position = new Vector2(1128, 800);
            ball.collider.velocity = Vector2.Zero;
            bool bounced = false;
            for (int i = 0; i < 60; i++)
            {
                Play.Run(1);
                // A bounce shows as an upward velocity in any of the 60 updates.
                bounced |= ball.collider.velocity.Y < 0;
            }
            Assert.True(bounced);
            // (1000, 900) is inside the pit.
            ball.transform.position = new Vector2(1000, 900);
            Play.Run(60);
            Assert.False(ball.enabled);
        }

        [Fact]
        public void AGreenPlatformMovesBetweenTheEdgesAndPushesWhatTouchesIt()
        {
            Level level = Play.StartLevel();
            GreenPlatform platform = new GreenPlatform();
            level.AddGameObject(platform, 2000, 800);
            Coin coin = new Coin();
            coin.collider.velocity = Vector2.Zero;
            // The coin sits 32 above the platform's top-left corner, touching it.
            level.AddGameObject(coin, 1999, 768);
            Play.Run(1);
            Assert.Equal(1999.5f, platform.transform.position.X);
            // In one update the platform moves 0.5 left and pushes the coin 2.15 left.
            Assert.Equal(1999 - 2.15f, coin.transform.position.X, 3);

            platform.transform.position.X = 0;
            Play.Run(2);
            // At the left edge the platform turns to move right at 1, and at the right edge to
            // move left at 1.
            Assert.Equal(1f, platform.collider.velocity.X);
            platform.transform.position.X = level.bounds.Width;
            Play.Run(2);
            Assert.Equal(-1f, platform.collider.velocity.X);
        }
    }
}
