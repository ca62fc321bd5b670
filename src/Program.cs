/*
 * Entry point: creates the single Game, keeps it in a static field that scenes use to call Exit,
 * and runs it.
 */
using Shaed.Scenes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shaed
{
    class Program
    {
        public static Game game;

        static void Main(string[] args)
        {
            game = new Game();
            game.Run();
        }
    }
}
