using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Shaed.Scenes;
using Xunit;

// GL work must stay on the thread that made the Game.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Shaed.Tests
{
    public class GameFixture
    {
        internal static Scene firstScene;

        public GameFixture()
        {
            Program.game = new Game();
            Program.game.RunOneFrame();
            firstScene = Game.scene;
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// Input set as Controller.Update sets it, and updates run as the game runs them.
    /// </summary>
    static class Play
    {
        public static void Run(int updates, params Keys[] keys)
        {
            for (int i = 0; i < updates; i++)
            {
                Controller.previousKeyboard = Controller.keyboard;
                Controller.keyboard = new KeyboardState(keys);
                Controller.previousMouse = Controller.mouse;
                Game.UpdateScene(new GameTime());
            }
        }

        public static void Click(int x, int y)
        {
            Controller.previousMouse = new MouseState(x, y, 0, ButtonState.Pressed, 0, 0, 0, 0);
            Controller.mouse = new MouseState(x, y, 0, ButtonState.Released, 0, 0, 0, 0);
            Game.UpdateScene(new GameTime());
        }

        /// <summary>
        /// Level 1 as the menu's Play loads it, after its objects have settled.
        /// </summary>
        public static Level StartLevel()
        {
            Level level = new Level();
            level.LoadScene(level);
            Run(30);
            return level;
        }
    }
}
