using System;
using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    public static class Vector2Extensions
    {
        /// <summary>
        /// Scales the size down, keeping its aspect, until it fits max. A size that fits already is kept.
        /// </summary>
        public static Vector2 ClampSize(this Vector2 size, Vector2 max)
        {
            float scale = Math.Min(1, Math.Min(max.x / size.x, max.y / size.y));
            return new Vector2(size.x * scale, size.y * scale);
        }
    }
}
