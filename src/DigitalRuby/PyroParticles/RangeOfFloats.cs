/*
 * Serializable Minimum/Maximum float pair; nothing here keeps Minimum from exceeding Maximum.
 */
using UnityEngine;
using System;

namespace DigitalRuby.PyroParticles
{
    [Serializable]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }
}
