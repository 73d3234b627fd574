/*
 * Draws editor gizmos for this object's position.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour
{
    void OnDrawGizmos()
    {
        // An object named "COM" gets a tiny red sphere; any other gets a one-unit yellow wire
        // cube.
        if (gameObject.name == "COM")
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 0.01f);
        }
        else
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireCube(transform.position, new Vector3(1, 1, 1));
        }
    }
}
