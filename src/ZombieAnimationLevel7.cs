/*
 * Variant of the zombie controller that chases the object tagged Player found at start and, on
 * each bite, drains the shared Constant.health and refreshes the health bar. Each Player or
 * Civilian trigger entry retargets the zombie onto what it touched, plays a zombie scream through
 * the shared Constant.ScreemsHandle gate, and pauses its spline mover. Exiting restores walking
 * after 2 seconds without resuming the spline, and a fast Player impact kills it.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieAnimationLevel7 : MonoBehaviour
{
    public Transform target;
    public bool Attack = false;
    private NavMeshAgent nav;
    private Animator anim;

    public bool Attack1 = true;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        anim.SetBool("Walk", true);
    }

    // Update is called once per frame
    void Update()
    {
        // Skips pathing while no target exists.
        if (target)
            nav.SetDestination(target.position);
    }

    public void death()
    {
        Destroy(gameObject, 4f);
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "Civilian")
        {
            // Retargets onto whatever it bit, so it can switch from the Player to a Civilian.
            target = col.gameObject.transform;
            anim.SetBool("Walk", false);
            anim.SetBool("Bite", true);
            // Each entry costs 0.025, so health starting at 1 falls to about zero after roughly 40
            // bites.
            Constant.health -= 0.025f;
            FindObjectOfType<GamePlayUIController>().healthh.fillAmount = Constant.health;
            // Failure is checked on every bite, so later bites can call LeveFailFunc again while
            // health stays at or below zero.
            if (Constant.health <= 0)
            {
                FindObjectOfType<GameController>().LeveFailFunc();
            }
            if(Constant.ScreemsHandle)
            {
                AudioManager.instance.PlayZombieScreem();
                Constant.ScreemsHandle = false;
            }
            

            Invoke("RearmScreams", 1.5f);
            // Unlike the other zombie controller, this assumes a spline mover is attached.
            GetComponent<SWS.splineMove>().Pause(0);

            Attack = true;
        }
    }

    public void RearmScreams()
    {
        Constant.ScreemsHandle = true;
    }

    public void OnTriggerExit()
    {
        Invoke("wait", 2f);

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            if (collision.rigidbody.velocity.magnitude >= 7.5f)
            {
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
    }
}
