using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Shaed
{
    /// <summary>
    /// Keyboard and mouse, read once per update. Pressed and released are states; a key down and
    /// the left button up are the moments they change.
    /// </summary>
    static class Controller
    {
        public static KeyboardState keyboard;
        public static KeyboardState previousKeyboard;
        public static MouseState mouse;
        public static MouseState previousMouse;

        public static void Update()
        {
            previousKeyboard = keyboard;
            keyboard = Keyboard.GetState();
            previousMouse = mouse;
            mouse = Mouse.GetState();
        }

        public static bool IsKeyPressed(Keys key)
        {
            return keyboard.IsKeyDown(key);
        }

        public static bool IsKeyReleased(Keys key)
        {
            return keyboard.IsKeyUp(key);
        }

        public static bool IsKeyDown(Keys key)
        {
            return keyboard.IsKeyDown(key) && previousKeyboard.IsKeyUp(key);
        }

        public static bool IsLeftButtonUp()
        {
            return mouse.LeftButton == ButtonState.Released && previousMouse.LeftButton == ButtonState.Pressed;
        }

        public static Vector2 GetMousePosition()
        {
            return mouse.Position.ToVector2();
        }
    }
}
