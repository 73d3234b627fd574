using UnityEngine;

public class rotation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponentInParent<SWS.splineMove>() && GetComponentInParent<SWS.splineMove>().transform.GetComponentInChildren<StopTheCar>().rotator)
        {
            // Spins 500 degrees per second about local X. Scaling by deltaTime keeps the rate
            // independent of frame rate.
            transform.Rotate(Vector3.right, Time.deltaTime * 500);
        }

    }
}
