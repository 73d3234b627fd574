using UnityEngine;

/// <summary>
/// The traffic car's script, on the trigger in front of the car. While the player is in it the car
/// waits; rotator tells the wheels (rotation) to turn while the car drives.
/// </summary>
public class StopTheCar : MonoBehaviour
{
    public bool rotator = true;

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GetComponentInParent<SWS.splineMove>().Pause(0);
            rotator = false;
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GetComponentInParent<SWS.splineMove>().Resume();
            rotator = true;
        }
    }
}
