/*
 * Makes a NavMeshAgent wander by picking a new random destination whenever it has neither a path
 * nor one being computed.
 */
using UnityEngine;
using UnityEngine.AI;

public class bl_RandomBot : MonoBehaviour
{
	[SerializeField] private float Radius = 50;
	NavMeshAgent m_Agent;

    NavMeshAgent Agent
    {
        get
        {
            // The agent is looked up on first use and cached.
            if (m_Agent == null) m_Agent = GetComponent<NavMeshAgent>();
            return m_Agent;
        }
    }

    void FixedUpdate()
    {
        if (!Agent.hasPath && !Agent.pathPending)
        {
            RandomBot();
        }
    }

    void RandomBot()
	{
        // Picks a point inside a sphere of Radius around the bot, then snaps it to the nearest
        // navmesh spot within 75 units in area mask 1.
        var randomDirection = Random.insideUnitSphere * Radius;
        randomDirection += transform.position;
        NavMesh.SamplePosition(randomDirection, out NavMeshHit hit, 75, 1);
        var finalPosition = hit.position;
        Agent.SetDestination(finalPosition);
    }
}
