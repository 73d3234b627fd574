/*
 * Declares a callback type taking a MeteorSwarmScript and one meteor GameObject.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void MeteorSwarmCollisionDelegate(MeteorSwarmScript script, GameObject meteor);
}
