using UnityEngine;

/// <summary>
/// Removes this object when it is hit by anything tagged "Vehicle".
/// </summary>
public class gangcollide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj){
		if (obj.tag == "Vehicle" ) {
			
			Destroy(gameObject);
		}		
	}
}
