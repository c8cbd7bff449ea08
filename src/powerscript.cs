/*
 * PowerShoot fires the MainPlayer's PowerAttack animation trigger only when passed true. The
 * parameter hides the public sh field, which plays no part here.
 */
using UnityEngine;
using System.Collections;

public class powerscript : MonoBehaviour {

	public bool sh;
	public GameObject MainPlayer;
	private GameObject powerball;


	public void PowerShoot(bool sh)
	{
		StartCoroutine (PShoots (sh));
	}

	IEnumerator PShoots(bool sh)
	{

		if(sh)
		{
			MainPlayer.GetComponent <Animator> ().SetTrigger ("PowerAttack");
			yield return new WaitForSeconds (0f);

		}

	}

}
