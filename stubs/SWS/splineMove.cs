// Stand-in for a store asset's waypoint-path mover (SWS.splineMove), written from the game's calls:
// StartMove sets the object moving along its waypoints at speed, Stop halts it.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public Transform[] waypoints = new Transform[0];
		public float speed = 5;
		public bool moving;
		int current;

		public void StartMove()
		{
			current = 0;
			moving = true;
		}

		public void Stop()
		{
			moving = false;
		}

		void Update()
		{
			if (!moving) return;
			transform.position = Vector3.MoveTowards(transform.position, waypoints[current].position, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, waypoints[current].position) == 0 && ++current == waypoints.Length)
				moving = false;
		}
	}
}
