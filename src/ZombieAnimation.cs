/*
 * Moves a zombie toward target[0] with a NavMeshAgent every frame and drives its Animator between
 * Walk, Bite and Death. Touching a Player or Civilian trigger switches it to biting, pauses its
 * spline mover, and may play a scream. The scream gate is the static Constant.ScreemsHandle,
 * shared by every zombie, so one scream silences all of them until some RearmScreams call runs 1.5
 * seconds later. Leaving the trigger restores walking after 2 seconds, and a hard hit from the
 * Player kills it.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieAnimation : MonoBehaviour
{
    public Transform[] target;
    public Transform[] Civtarget;
    public bool Attack = false;
    private NavMeshAgent nav;
    private Animator anim;

    public bool Attack1 = true;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites slot 0 of the inspector array, so target must hold at least one element.
        target[0] = FindObjectOfType<BikeAnimation>().transform;
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        anim.SetBool("Walk", true);
    }

    // Update is called once per frame
    void Update()
    {
        nav.SetDestination(target[0].position);
    }

    public void death()
    {
        Destroy(gameObject, 4f);
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag=="Player" || col.gameObject.tag == "Civilian")
        {
            anim.SetBool("Walk", false);
            anim.SetBool("Bite", true);

            if(Constant.ScreemsHandle)
            {
                // The integer overload excludes 7, giving 0 to 6, so values 0 to 3 (four chances
                // in seven) take the first branch.
                int myRandomNumber = Random.Range(0, 7);

                if (myRandomNumber < 4)
                {
                    // With passengers on, this branch plays a female scream; the other branch
                    // plays a male scream plus a zombie scream.
                    if (Constant.IsPassengersOn)
                    {
                        AudioManager.instance.PlayFemaleScreem();
                    }
                    else
                    {
                        AudioManager.instance.PlayZombieScreem();
                    }

                    Constant.ScreemsHandle = false;
                }
                else
                {
                    if (Constant.IsPassengersOn)
                    {
                        AudioManager.instance.PlayMaleScreem();
                        AudioManager.instance.PlayZombieScreem();
                    }
                    else
                    {
                        AudioManager.instance.PlayZombieScreem();
                    }
                    Constant.ScreemsHandle = false;
                }
            }

            // Scheduled on every bite, including when the gate was already closed.
            Invoke("RearmScreams", 1.5f);
            var script = GetComponent<SWS.splineMove>();
            // The spline mover is optional here; Pause(0) is only called when one is attached.
            if (script)
            {
                script.Pause(0);
            }

            Attack = true;
        }
    }

    public void RearmScreams()
    {
        Constant.ScreemsHandle = true;
    }

    public void OnTriggerExit()
    {
        // Delays the return to walking so a brief exit does not cut the bite animation short.
        Invoke("wait", 2f);

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            // Uses the Player body's own speed, so only an impact at 7.5 units per second or
            // faster kills the zombie.
            if (collision.rigidbody.velocity.magnitude >= 7.5f)
            {

                var script = transform.GetComponent<SWS.splineMove>();
                script.Stop();
                // The spline mover is removed 3 seconds later, while death runs after 1 second and
                // destroys the whole object 4 seconds after that.
                Destroy(script, 3f);
                anim.SetBool("Walk", false);
                anim.SetBool("Bite", false);
                anim.SetBool("Death", true);
                Invoke("death", 1f);
            }
        }
    }

    public void wait()
    {
        Attack = false;
        anim.SetBool("Bite", false);
        anim.SetBool("Walk", true);
        var script = GetComponent<SWS.splineMove>();
        if (script)
        {
            script.Resume();
        }
    }
}
