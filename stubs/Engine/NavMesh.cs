// Stand-in for Unity's NavMeshAgent (UnityEngine.AI): walks straight toward its destination over flat ground.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        [SerializeField] bool m_IsStopped;
        [SerializeField] bool m_HasPath;
        [SerializeField] Vector3 m_Destination;

        /// <summary>There is no navigation mesh: the agent is on it while enabled.</summary>
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }

        public bool isStopped
        {
            get { return m_IsStopped; }
            set { m_IsStopped = value; }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh)
            {
                return false;
            }
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        // Moves in the XZ plane (keeping its height) at speed, facing where it goes.
        void Update()
        {
            if (m_IsStopped || !m_HasPath)
            {
                return;
            }
            Vector3 pos = transform.position;
            Vector3 to = new Vector3(m_Destination.x - pos.x, 0f, m_Destination.z - pos.z);
            float dist = to.magnitude;
            if (dist <= stoppingDistance || dist < 1e-4f)
            {
                return;
            }
            Vector3 dir = to / dist;
            float step = Mathf.Min(speed * Time.deltaTime, dist - stoppingDistance);
            transform.position = pos + dir * step;
            transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
