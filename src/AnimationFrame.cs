/*
 * One frame of an animation script: the sprite's frame number (counted from 0), its bitmap and
 * the wait in ticks before the next frame, 0 when the script gives none. Sprite.GetAnimation
 * builds these from a script string and Sprite.SetAnimation writes them back.
 */
using System.Drawing;

namespace OnyxCE
{
    public class AnimationFrame
    {
        public Bitmap frame;
        public int index;
        public int tick_wait;

        public AnimationFrame(Bitmap frame, int index)
            : this(frame, index, 0)
        {
        }

        public AnimationFrame(Bitmap frame, int index, int tick_wait)
        {
            this.frame = frame;
            this.index = index;
            this.tick_wait = tick_wait;
        }
    }
}
