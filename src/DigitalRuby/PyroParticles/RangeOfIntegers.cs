/*
 * Serializable Minimum/Maximum int pair; nothing here keeps Minimum from exceeding Maximum.
 */
using UnityEngine;
using System;

namespace DigitalRuby.PyroParticles
{
    [Serializable]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }
}
