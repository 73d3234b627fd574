/*
 * Turns a character toward a target. Once Constant.Level3_Walk_Animation is set, it switches the
 * Animator from Idle to Walk and moves the character toward that target each frame at speed units
 * per second. Two static flags pick the target: firstLevel3Animation uses target[0], which Start
 * fills with the scene's BikeControl, and finalLevel3Animation uses target1. Start resets the
 * flags to first true and final false, so every new instance begins aimed at the bike.
 */
using UnityEngine;

public class animationstart : MonoBehaviour 
{
    Animator anim;

    public static bool firstLevel3Animation = true; public static bool finalLevel3Animation = false;

    public Transform[] target; public Transform target1;
    public float speed;
    bool dec;

    // Use this for initialization
    void Start()
    {
        // The target array must already have at least one slot from the inspector; element 0 is
        // overwritten with the bike's transform.
        target[0] = FindObjectOfType<BikeControl>().transform;
        anim = GetComponent<Animator>();
       
        firstLevel3Animation = true;
        finalLevel3Animation = false;
        if (firstLevel3Animation)
        {
            transform.LookAt(target[0].position);
        }
        if (finalLevel3Animation)
        {
            transform.LookAt(target1.position);
        }
        anim.SetBool("Idle", true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Constant.Level3_Walk_Animation)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("Walk", true);
            if (firstLevel3Animation)
            {
                transform.LookAt(target[0].position);
                // MoveTowards stops exactly on the target: at speed 2 and 0.02 s per frame it
                // advances 0.04 units, never overshooting.
                transform.position = Vector3.MoveTowards(transform.position, target[0].position, speed * Time.deltaTime);
            }
            if (finalLevel3Animation)
            {
                transform.LookAt(target1.position);
                transform.position = Vector3.MoveTowards(transform.position, target1.position, speed * Time.deltaTime);
            }
        }
    }

    public void GoTowardsBike()
    {
    }
}
