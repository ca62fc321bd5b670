using System.Linq;
using Microsoft.Xna.Framework;
using Shaed.Entities;
using Shaed.Objects;
using Shaed.Scenes;
using Shaed.Scenery;
using Xunit;

namespace Shaed.Tests
{
    /// <summary>
    /// The physics and the map, on Level 1's ground: Grass (no collision) over Grass Roots, whose
    /// top is at 928, from x 0 to 960 and from 1040 on.
    /// </summary>
    [Collection("Game")]
    public class ColliderTests
    {
        [Fact]
        public void AFallingObjectPassesGrassLandsOnGrassRootsAndStaysInsideTheBorder()
        {
            Level level = Play.StartLevel();
            Coin coin = new Coin();
            level.AddGameObject(coin, 7690, 800);
            coin.collider.velocity = new Vector2(5, 0);
            for (int i = 0; i < 100; i++)
            {
                Play.Run(1);
                Assert.InRange(coin.transform.position.X, 8f, 7692f);
            }
            Assert.Equal(920f, coin.transform.position.Y);
        }

        [Fact]
        public void ABallHittingTheGroundComesBackUpAtBounceTimesItsSpeed()
        {
            Level level = Play.StartLevel();
            Ball ball = new Ball();
            level.AddGameObject(ball, 7000, 918);
            ball.collider.velocity = new Vector2(0, 2);
            ball.Update();
            Assert.Equal(920f, ball.transform.position.Y);
            Assert.Equal(-0.8f * (2 + 0.27f), ball.collider.velocity.Y, 4);
        }

        [Fact]
        public void AStepReportsAContactToBothObjectsAndAPhysicalObjectStopsIt()
        {
            Level level = Play.StartLevel();
            GameObject player = level.player;
            Assert.Equal(new Vector2(64, 918), player.transform.position);
            Coin coin = new Coin();
            level.AddGameObject(coin, 85, 920);
            player.collider.Move(10, 0);
            // The coin hears of the player, and stops it at its edge.
            Assert.Equal(1, player.plasma);
            Assert.DoesNotContain(coin, level.gameObjects);
            Assert.Equal(72f, player.transform.position.X);
            RobotA robot = new RobotA();
            level.AddGameObject(robot, 86, 920);
            player.collider.Move(2, 0);
            // The player hears of the robot.
            Assert.Equal(95, player.health);
            // A projectile made inside the player is not stopped by it.
            Projectile projectile = new Projectile();
            level.AddGameObject(projectile, 72, 918);
            projectile.collider.Move(0, -5);
            Assert.Equal(913f, projectile.transform.position.Y);
        }

        [Fact]
        public void TheMapIsBuiltFromTheLevelImageByColour()
        {
            Level level = Play.StartLevel();
            Assert.Equal(new[] { new Vector2(200, 872) }, level.map.GetPositionsByColor(Assets.platformerLevel01, "6e3e56"));
            Tile grass = level.map.GetTiles(new Rectangle(0, 912, 1, 1)).Single();
            Tile roots = level.map.GetTiles(new Rectangle(0, 928, 1, 1)).Single();
            Assert.Equal(("b4be8c", false), (grass.colour, grass.collision));
            Assert.Equal(("dcd2c8", true), (roots.colour, roots.collision));
            // The pit has no tiles at all.
            Assert.Empty(level.map.GetTiles(new Rectangle(961, 0, 78, 1024)));
            TileMap.SetTileCollisionByColor("dcd2c8", false);
            Assert.False(roots.collision);
            Assert.True(level.map.GetTiles(new Rectangle(0, 944, 1, 1)).Single().collision);
        }
    }
}
