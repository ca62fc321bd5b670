using System;

namespace Shaed.Engine
{
    static class Geometry
    {
        /// <summary>
        /// Uniform between min and max.
        /// </summary>
        public static float RandomFloat(float min, float max)
        {
            return min + Random.Shared.NextSingle() * (max - min);
        }
    }
}
