// Stand-in for the engine's navigation (UnityEngine.AI): an agent walks straight to its destination.

namespace UnityEngine.AI
{
    /// <summary>
    /// Each frame, while enabled on an active object with a destination and not stopped, the agent
    /// moves straight toward the destination on the ground plane (keeping its height) at speed,
    /// facing where it goes, until stoppingDistance from it.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 m_Destination;
        bool m_HasPath, m_Stopped;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool updateRotation { get; set; } = true;
        public Vector3 velocity { get; private set; }
        public bool hasPath { get { return m_HasPath; } }
        public Vector3 destination { get { return m_HasPath ? m_Destination : transform.position; } set { SetDestination(value); } }
        public float remainingDistance { get { return m_HasPath ? Flat(m_Destination - transform.position).magnitude : 0f; } }
        public bool isStopped
        {
            get { return m_Stopped; }
            set { if (Usable("isStopped")) m_Stopped = value; }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!Usable("SetDestination")) return false;
            m_Destination = target;
            m_HasPath = true;
            return true;
        }
        public void Stop() { if (Usable("Stop")) m_Stopped = true; }
        public void Resume() { if (Usable("Resume")) m_Stopped = false; }
        public void ResetPath() { m_HasPath = false; }

        bool Usable(string what)
        {
            if (isActiveAndEnabled) return true;
            Debug.LogError("\"" + what + "\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }

        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

        internal void Tick()
        {
            velocity = Vector3.zero;
            if (!m_HasPath || m_Stopped || Time.deltaTime <= 0f) return;
            Vector3 to = Flat(m_Destination - transform.position);
            float distance = to.magnitude;
            if (distance <= stoppingDistance || distance < 1e-4f) return;
            Vector3 dir = to / distance;
            transform.position += dir * Mathf.Min(speed * Time.deltaTime, distance - stoppingDistance);
            velocity = dir * speed;
            if (updateRotation) transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
