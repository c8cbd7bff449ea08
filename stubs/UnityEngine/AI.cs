// Stand-in for the Unity engine, which can't run here: the navigation agent (UnityEngine.AI). There is
// no navigation mesh: the agent moves straight toward its destination.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 destination { get; private set; }
		public bool isStopped { get; private set; }
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public void Stop() => isStopped = true;

		public void Resume() => isStopped = false;

		/// <summary>Unless stopped, moves at speed toward the destination until within stoppingDistance.</summary>
		internal override void Tick(float deltaTime)
		{
			float distance = Vector3.Distance(transform.position, destination);
			if (hasPath && !isStopped && distance > stoppingDistance)
				transform.position = Vector3.MoveTowards(transform.position, destination, System.Math.Min(speed * deltaTime, distance - stoppingDistance));
		}
	}
}
