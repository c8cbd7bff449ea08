/*
 * Sends the character to the car at level start: after a zero-second wait, it turns to face the
 * car, walks there by NavMesh and makes the car's rigidbody kinematic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

public class maincharscript : MonoBehaviour {

	public GameObject maincamera;
	public GameObject car;
	NavMeshAgent nav;
	// Use this for initialization

	void Start () {
		nav =GetComponent<NavMeshAgent>();
		StartCoroutine(levelstartfunc());

	}
	void Awake()
	{

	}
	// Update is called once per frame
	void Update ()
	{

	}


	IEnumerator levelstartfunc()
	{
		yield return new WaitForSeconds(0f);
		gameObject.transform.LookAt(car.transform);
		nav.SetDestination(car.transform.position);
		car.GetComponent<Rigidbody>().isKinematic = true;
	}
}
