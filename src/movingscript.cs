/*
 * Keeps a NavMesh agent heading for destcube, renewing the destination every frame so it follows
 * the cube as it moves, and records the straight-line distance to it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class movingscript : MonoBehaviour {
	NavMeshAgent nav;
	float distance;
	public GameObject destcube;

	// Use this for initialization
	void Start () {
		nav = GetComponent <NavMeshAgent>();

	}
	// Update is called once per frame
	void Update ()
	{
		nav.SetDestination (destcube.transform.position);
		distance = Vector3.Distance (gameObject.transform.position , destcube.transform.position);
	}

	IEnumerator CarMoving()
	{
		if(distance == nav.stoppingDistance)
		{
			yield return new WaitForSeconds (7f);
		}


	}
}
