// Stand-in for the bike physics package: the rider animation behaviour (found only for its transform).
using UnityEngine;

public class BikeAnimation : MonoBehaviour
{
}
