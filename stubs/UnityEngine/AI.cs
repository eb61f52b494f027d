// Stand-in for the Unity engine's navigation: no navmesh, the agent walks straight to its
// destination. As in the engine, a path asked for is pending for the rest of that frame and
// remainingDistance keeps its old value until the path is ready. Only the members that src/ and
// stubs/ call. Not the engine.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete,
        PathPartial,
        PathInvalid
    }

    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;

        public Vector3 destination { get; private set; }

        public float remainingDistance { get; private set; }

        public bool pathPending { get; private set; }

        float pathAsked;

        public NavMeshPathStatus pathStatus
        {
            get { return NavMeshPathStatus.PathComplete; }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            pathPending = true;
            pathAsked = Time.time;
            return true;
        }

        void Update()
        {
            if (pathPending && Time.time > pathAsked)
            {
                pathPending = false;
                remainingDistance = Vector3.Distance(transform.position, destination);
            }
            float step = speed * Time.deltaTime;
            if (remainingDistance > step)
            {
                transform.position += (destination - transform.position) * (step / remainingDistance);
                remainingDistance -= step;
            }
            else if (remainingDistance > 0)
            {
                transform.position = destination;
                remainingDistance = 0;
            }
        }
    }
}
