/*
 * Walks a NavMesh agent around the vari waypoints in a loop. A coroutine restarts itself every
 * second, and once the agent is within 1 unit of the current waypoint it logs, moves the index on,
 * wraps to 0 after the last and faces the next waypoint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class navscript : MonoBehaviour
{
	public GameObject[] vari;
	float distance;
	NavMeshAgent nav;
	Animator anim;
	int index;

	void Start ()
	{
		nav = GetComponent <NavMeshAgent>();
		anim = GetComponent <Animator> ();
		StartCoroutine(ChkCivilDistance());
		nav.SetDestination (vari[index].transform.position);
	}


	void Update1 ()
	{
		if (index > vari.Length)
		{
			index = 0;
		}
		distance = Vector3.Distance (gameObject.transform.position, vari [index].transform.position);

		Debug.Log ("" + distance);
		print (vari [index].name);

		if (distance < 2f) {
			nav.SetDestination(vari[index+1].transform.position);

		} else {
			nav.SetDestination(vari[index].transform.position);
		}
	}

	IEnumerator ChkCivilDistance()
	{
		yield return new WaitForSeconds(1f);
		if (Vector3.Distance (gameObject.transform.position, vari [index].transform.position) < 1f) {
			print ("wasblocked");
			index++;
			// With 3 waypoints, index 2 becomes 3, which wraps to 0.
			if (index >= vari.Length) {
				index = 0;
			}
			nav.SetDestination (vari [index].transform.position);
			gameObject.transform.LookAt (vari [index].transform);
		}
		StartCoroutine (ChkCivilDistance ());
	}
}
