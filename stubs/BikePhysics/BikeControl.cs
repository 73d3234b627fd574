// Stand-in for the bike physics package: the bike controller with its sound switch and sounds object.
using System;
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public static bool sound;

    public GameObject sounds;

    [Serializable]
    public class BikeSounds
    {
    }
}
