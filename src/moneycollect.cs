/*
 * When a talk-tagged collider enters, flags the bag as picked on cutscenescript, removes its
 * minimap icon, shows the carried bag and end point, and hides itself.
 */
using UnityEngine;

public class moneycollect : MonoBehaviour {

	public GameObject Baginspider;
	public GameObject Endpoint;

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "talk") {
			GameObject.Find ("GameManager ").GetComponent<cutscenescript> ().isBagPicked = true;

			gameObject.GetComponent <bl_MiniMapItem>().DestroyItem (true);
			Baginspider.SetActive (true );
			Endpoint.SetActive (true );
			gameObject.SetActive (false);
		}
	}
}
