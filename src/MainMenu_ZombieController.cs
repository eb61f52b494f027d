/*
 * Makes a menu zombie wander: it walks to random points with a walk animation, idles on arrival,
 * waits a random 0 to 10 seconds and then picks a new point, repeating without end.
 */
using UnityEngine;
using UnityEngine.AI;

public class MainMenu_ZombieController : MonoBehaviour
{
    Animation animator;
    NavMeshAgent navMeshAgent;
    bool isMove;
    float time;
    float timeInter;


    // Use this for initialization
    void Start()
    {
        animator = GetComponentInChildren<Animation>();
        navMeshAgent = GetComponent<NavMeshAgent>();
        // The first wait length is rolled here, but the first move starts at once from
        // SetRandomPosition.
        timeInter = Random.Range(0f, 10f);
        SetRandomPosition();
    }

    // Update is called once per frame
    void Update()
    {
        // A complete path, no longer pending, with no remaining distance means the zombie has
        // reached its target.
        if (navMeshAgent != null && navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete &&
            !navMeshAgent.pathPending && navMeshAgent.remainingDistance <= 0)
        {
            // isMove separates the first arrival frame, which switches to idle and starts the wait
            // clock, from later frames that only check whether the wait has elapsed.
            if (isMove == true)
            {
                isMove = false;
                time = Time.time;
                animator.Play("idle");
            }
            else
            {
                if(Time.time - time >= timeInter)
                {
                    time = Time.time;
                    timeInter = Random.Range(0f, 10f);
                    SetRandomPosition();
                }
            }
        }
    }

    void SetRandomPosition()
    {
        if (navMeshAgent != null)
        {
            navMeshAgent.SetDestination(RandomPosition());
            isMove = true;
            animator.Play("walk");
        }
    }

    Vector3 RandomPosition()
    {
        // Targets span x from -6 to 6 and z from -66 to 50 at height 0, and the point is handed
        // straight to SetDestination.
        return new Vector3(Random.Range(-6f, 6f), 0, Random.Range(-66f, 50f));
    }
}
