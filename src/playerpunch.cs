/*
 * Applies a punch from the hand trigger by tag. En enemies take 20 through EnemHealth and En1
 * enemies take 18 through policehealth, each with a hit animation, and a Tank takes 18 through
 * Tank_Health.
 */
using UnityEngine;

public class playerpunch : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider obj)
	{	
		if (obj.tag == "En" && obj.gameObject.GetComponent <Animator>() ) 
		{
			Debug.Log ("pehlaaa "+ obj.gameObject.name);
			obj.gameObject.GetComponent <Animator> ().SetTrigger ("HitT");
			// The coroutine is started on the target's component, so it runs with the target, not
			// with the hand.
			obj.gameObject.GetComponent <EnemHealth> ().StartCoroutine(obj.GetComponent <EnemHealth> ().EnemyDamage (20));
		}
		if (obj.tag == "En1" && obj.gameObject.GetComponent <Animator>() ) 
		
		{
			Debug.Log ("dusraaaaa "+ obj.gameObject.name);
			obj.gameObject.GetComponent <Animator> ().SetTrigger ("HitToBody");
			
			obj.gameObject.GetComponent <policehealth> ().StartCoroutine (obj.GetComponent <policehealth> ().PoliceDamage(18));
		}

		if (obj.tag == "Tank") 
		{
			obj.GetComponent<Tank_Health> ().StartCoroutine(obj.GetComponent<Tank_Health> ().TankDamage (18));

		}
	}
}
