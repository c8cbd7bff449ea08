/*
 * Makes a web projectile damage what it touches. By tag, it starts the target's own damage
 * coroutine, 40 for En and En1 enemies and 18 for a Tank, and destroys itself on any of these
 * hits.
 */
using UnityEngine;

public class spiderwebscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "En")
		{
			// Destroy takes effect at the end of the frame, so the damage code below still runs.
			Destroy (gameObject);
			if (obj.gameObject.GetComponent <Animator>())
			{
				Debug.Log ("pehlaaa "+ obj.gameObject.name);
				obj.gameObject.GetComponent <Animator> ().SetTrigger ("HitT");
				obj.gameObject.GetComponent <EnemHealth> ().StartCoroutine(obj.GetComponent <EnemHealth> ().EnemyDamage (40));
			}
		}
		if (obj.tag == "En1")
		{
			Destroy (gameObject);
			if(obj.gameObject.GetComponent <Animator>()) 
			{
				Debug.Log ("dusraaaaa "+ obj.gameObject.name);
				obj.gameObject.GetComponent <Animator> ().SetTrigger ("HitToBody");

				obj.gameObject.GetComponent <policehealth> ().StartCoroutine(obj.GetComponent <policehealth> ().PoliceDamage (40));
			}
		}

		if (obj.tag == "Tank") 
		{
			Destroy (gameObject);
			obj.GetComponent<Tank_Health> ().StartCoroutine(obj.GetComponent<Tank_Health> ().TankDamage (18));
		}
	}
}
