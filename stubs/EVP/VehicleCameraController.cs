// Stand-in for the Edy's Vehicle Physics camera controller: a behaviour that is only switched on and off.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
    }
}
