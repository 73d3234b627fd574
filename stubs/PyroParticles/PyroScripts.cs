// Stand-in for the Pyro Particles package: the effect scripts that the game's collision delegates name.
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class FireProjectileScript : MonoBehaviour
    {
    }

    public class MeteorSwarmScript : MonoBehaviour
    {
    }
}
