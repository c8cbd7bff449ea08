using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;

/// <summary>
/// Gangster health: updates the bar, counts the kill when one dies and ends the level on the last.
/// </summary>
public class EnemHealth : MonoBehaviour {

	public Image EnemyHealthIm;
	public int maxhp = 100;
	public int hp = 100;
	public bool isDead;
	Animator anim;
	public GameObject SuccesfulImage;
	public GameObject CutsceneManager;

	void Start ()
	{
		anim = GetComponent <Animator> ();
		// Fill is hp/maxhp, e.g. 80/100 gives 0.8.
		EnemyHealthIm.GetComponent <Image>().fillAmount = (float)hp/maxhp;
	}

	public IEnumerator EnemyDamage(int hamount)
	{
		hp -= hamount;
		EnemyHealthIm.GetComponent <Image>().fillAmount = ((float)hp / maxhp);

		// isDead keeps hits landing during the death animation from counting a second kill.
		if (hp <= 0 && !isDead) {
			isDead = true;
			gameObject.GetComponent <Collider> ().enabled = false;
			gameObject.GetComponent <NavMeshAgent> ().Stop ();
			CutsceneManager.GetComponent<cutscenescript> ().killCount+=1;
			print("killcount"+CutsceneManager.GetComponent <cutscenescript>().killCount) ;
			anim.SetTrigger ("Death1");
			// The 3.5-second wait covers the death animation before the object is disabled.
			yield return new WaitForSeconds (3.5f);
			gameObject.SetActive (false);
			gameObject.GetComponent <bl_MiniMapItem>().DestroyItem (true);
			if (CutsceneManager.GetComponent <cutscenescript> ().killCount == CutsceneManager.GetComponent <cutscenescript> ().NoEnemies) {
				SuccesfulImage.GetComponent<LUnsuccesfulScript> ().LeveLSuccesful();
			}
		}
	}
}
