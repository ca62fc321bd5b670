/*
 * Plays a sprite's animation by writing one rectangle of its sheet at a time into the sprite's
 * bounds. Start shows the first frame. Each Update while playing counts to six, then moves on one
 * frame and wraps to the first. Stop freezes the shown frame without resetting it.
 */
using Microsoft.Xna.Framework;

namespace Shaed
{
    /// <summary>
    /// Frames of a sprite's sheet, shown in a loop, each for a few updates.
    /// </summary>
    class Animation
    {
        const int updatesPerFrame = 6;

        public string name;
        public bool playing = true;
        Sprite sprite;
        Rectangle[] frames;
        int frame = 0;
        int clock = 0;

        public Animation(string name, Sprite sprite, Rectangle[] frames)
        {
            this.name = name;
            this.sprite = sprite;
            this.frames = frames;
        }

        public void Start()
        {
            frame = 0;
            clock = 0;
            sprite.bounds = frames[frame];
        }

        public void Update()
        {
            if (!playing)
            {
                return;
            }
            clock++;
            if (clock >= updatesPerFrame)
            {
                clock = 0;
                // With three frames the order is 0, 1, 2, 0. An empty array throws here, as it
                // does in Start.
                frame = (frame + 1) % frames.Length;
                sprite.bounds = frames[frame];
            }
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
