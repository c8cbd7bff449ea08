using UnityEngine;
using System.Collections;
using UnityEngine.AI;

/// <summary>
/// Moves toward target at speed units per second.
/// </summary>
public class richmove : MonoBehaviour {
	public Transform target;
	public Transform target1;
	public float speed;
	NavMeshAgent nav;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A new coroutine starts every frame; only the first step before the wait moves the
		// object.
		StartCoroutine (movement ());
		
	}

	IEnumerator movement()
	{
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards (transform.position, target.position, step);
		yield return new WaitForSeconds (6.0f);
	}
}
