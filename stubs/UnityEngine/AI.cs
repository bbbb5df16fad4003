// Stand-in for the engine's navigation (UnityEngine.AI): an agent walks straight to its destination.

namespace UnityEngine.AI
{
    /// <summary>
    /// Each frame, while enabled on an active object with a destination and not stopped, the agent
    /// moves straight toward the destination on the ground plane (keeping its height) at speed,
    /// facing where it goes. The calls need an active, enabled agent, as the engine's do.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 m_Destination;
        bool m_HasPath, m_Stopped;

        public float speed { get; set; } = 3.5f;

        public bool SetDestination(Vector3 target)
        {
            if (!Usable("SetDestination")) return false;
            m_Destination = target;
            m_HasPath = true;
            return true;
        }
        public void Stop() { if (Usable("Stop")) m_Stopped = true; }
        public void Resume() { if (Usable("Resume")) m_Stopped = false; }

        bool Usable(string what)
        {
            if (isActiveAndEnabled) return true;
            Debug.LogError("\"" + what + "\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }

        internal void Tick()
        {
            if (!m_HasPath || m_Stopped || Time.deltaTime <= 0f) return;
            Vector3 to = m_Destination - transform.position;
            to.y = 0f;
            float distance = to.magnitude;
            if (distance < 1e-4f) return;
            Vector3 dir = to / distance;
            transform.position += dir * Mathf.Min(speed * Time.deltaTime, distance);
            transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
