/*
 * Position, origin, heading, rotation, scale and size for a game object. The constructor puts the
 * origin at the centre, for example (32, 32) for a 64 by 64 transform; RobotA and Wraeth later
 * move it down toward the feet. Only Move(float, float) records a heading, set to the last step's
 * vector.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shaed
{
    class Transform
    {
        public Vector2 position = new Vector2(00,00);
        public Vector2 origin = new Vector2(0,0);
        public Vector2 heading = new Vector2(0,0);
        public float rotation = 0f;
        public float scale = 1f;
        public int width = 16;
        public int height = 16;
        public Transform(int x, int y, int width, int height)
        {
            this.width = width;
            this.height = height;
            this.position = new Vector2(x, y);
            // Integer division: an odd size rounds down, so a width of 17 gives origin X 8.
            this.origin = new Vector2(width/2, height/2);
        }

        public void Move(float x, float y)
        {
            position.X += x;
            position.Y += y;
            SetHeading(x, y);
        }
        /// <summary>
        /// Unlike the float overload, this one leaves heading unchanged.
        /// </summary>
        public void Move(Vector2 movement)
        {
            position.X += movement.X;
            position.Y += movement.Y;
        }
        public void SetPosition(float x, float y)
        {
            position.X = x;
            position.Y = y;
        }

        public void SetPosition(Vector2 position)
        {
            this.position = position;
        }
        public float GetPositionY(Vector2 position)
        {
            return position.Y;
        }
        public void SetHeading(float x, float y)
        {
            heading.X = x;
            heading.Y = y;
        }
    }
}
