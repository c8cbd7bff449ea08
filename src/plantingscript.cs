/*
 * Acts as a plant spot. When MainChar enters, it hides itself, plays the plant animation, and 3
 * seconds later swaps itself for the bomb and the level end point.
 */
using UnityEngine;
using System.Collections;

public class plantingscript : MonoBehaviour {

	public GameObject MainChar;
	public GameObject Lvl8EndPoint;
	public GameObject bomb;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "MainChar") {
			// Disabling the collider at once keeps a second entry from starting the sequence
			// again.
			gameObject.GetComponent <BoxCollider>().enabled = false;
			gameObject.GetComponent <MeshRenderer>().enabled = false;
			gameObject.GetComponent <bl_MiniMapItem>().DestroyItem (true);
			MainChar.GetComponent <Animator>().SetTrigger("plant");
			StartCoroutine (waiting ());
		}
	}

	public IEnumerator waiting()
	{
		yield return new WaitForSeconds (3.0f);
		gameObject.SetActive (false);
		bomb.SetActive (true);
		Lvl8EndPoint.SetActive (true);
	}
}
