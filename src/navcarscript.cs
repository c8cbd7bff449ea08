/*
 * Drives a NavMesh car around the vari waypoints in a loop. A coroutine restarts itself every
 * second, and once the car is within 1 unit of the current waypoint it moves to the next, wrapping
 * to 0 after the last.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class navcarscript : MonoBehaviour
{
	public GameObject[] vari;
	float distance;
	NavMeshAgent nav;
	Animator anim;
	int index;

	void Start ()
	{
		nav = GetComponent <NavMeshAgent>();
		StartCoroutine(ChkCarDistance());
		nav.SetDestination (vari[index].transform.position);
	}

	void Update ()
	{


	}

	IEnumerator ChkCarDistance()
	{
		yield return new WaitForSeconds(1f);
		if (Vector3.Distance (gameObject.transform.position, vari [index].transform.position) < 1f) {
			index++;
			if (index >= vari.Length) {
				index = 0;
			}
			nav.SetDestination (vari [index].transform.position);
			gameObject.transform.LookAt (vari [index].transform);
		}
		StartCoroutine (ChkCarDistance ());
	}
}
