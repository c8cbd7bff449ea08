/*
 * Starts a conversation with Boss when a collider tagged "talk" enters this trigger. It disables
 * itself, hides the touch controls, health bar, pause and minimap, turns both characters to face
 * each other, and hands a conversation and sceneNo to the NextConvo component on OkButton. The
 * conversation used depends on the saved level number and, on level 1, also on
 * cutscenescript.isBagPicked.
 */
using UnityEngine;

public class gansgtertalk : MonoBehaviour {

	public GameObject Boss;
	public GameObject MainChar;
	public string[] Conversation5;
	public string[] Conversation6;
	public string[] Conversation7;
	public string[] Conversation8;
	public GameObject CutSceneText;
	public GameObject OkButton;
	public GameObject touchpad;
	bool Reached;
	public GameObject CrouchB;
	public GameObject SprintB;
	public GameObject JumpB;
	public GameObject Healthbar;
	public GameObject pause;
	public UnityEngine.UI.Image LeftAn;
	public UnityEngine.UI.Image LeftAnBg;
	public GameObject Mmap;
	public GameObject PunchB;
	public GameObject PowerB;
	int levelNo;
	
	// Update is called once per frame
	void Update () {
		if(Reached == true){
			// MainChar keeps turning toward Boss every frame from the trigger onward, since
			// Reached is never cleared.
			MainChar.transform.LookAt(Boss.transform);
		}
		
		// levelNo is re-read from PlayerPrefs every frame; OnTriggerEnter uses the value from the
		// latest Update, which is 0 until Update has run once.
		levelNo = PlayerPrefs.GetInt("levelNo" ,1);
	}
	void OnTriggerEnter(Collider obj){
		if (obj.tag == "talk")
		{
			// Disabling the box collider makes this trigger fire only once.
			GetComponent<BoxCollider>().enabled = false;
			Reached = true;
			Boss.GetComponent<Animator>().SetBool("InfTalk", true);
			Boss.transform.LookAt(MainChar.transform);
			GetComponent<MeshRenderer>().enabled = false;
			CrouchB.SetActive(false);
			JumpB.SetActive(false);
			Healthbar.SetActive(false);
			pause.SetActive(false);
			SprintB.SetActive(false);
			PunchB.SetActive(false);
			PowerB.SetActive(false);
			LeftAn.GetComponent<UnityEngine.UI.Image>().enabled = false;
			LeftAnBg.GetComponent<UnityEngine.UI.Image>().enabled = false;
			Mmap.GetComponent<Canvas>().enabled = false;
			// Halo is reached by name and reflection, so this object must have a Halo component or
			// halo is null and the call throws.
			var halo = GetComponent("Halo");
			halo.GetType().GetProperty("enabled").SetValue(halo, false, null);
			CutSceneText.SetActive(true);

			OkButton.GetComponent<UnityEngine.UI.Image>().enabled = true;
			OkButton.SetActive(true);
			// Level 1 picks by the isBagPicked flag on the cutscenescript of the active object
			// named "GameManager " (trailing space included): Conversation6 with sceneNo 11 when
			// it is set, else Conversation5 with sceneNo 1. GameObject.Find only returns active
			// objects.
			if (levelNo == 1)
			{
				if(GameObject.Find ("GameManager ").GetComponent<cutscenescript>().isBagPicked)
                {
					OkButton.GetComponent<NextConvo>().Convo = Conversation6;
					OkButton.GetComponent<NextConvo>().sceneNo = 11;
					OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressted());
				}
				else
				{
					OkButton.GetComponent<NextConvo>().Convo = Conversation5;
					OkButton.GetComponent<NextConvo>().sceneNo = 1;
					OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressted());
				}
				
			}
			// Levels 2, 8 and 9 each map to one conversation; for any level without a branch, the
			// OK button is shown but no NextConvo coroutine starts.
			if (levelNo == 2)
			{
				OkButton.GetComponent<NextConvo>().Convo = Conversation6;
				OkButton.GetComponent<NextConvo>().sceneNo = 5;
				OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressted());
			}

            if (levelNo == 9)
            {
                OkButton.GetComponent<NextConvo>().Convo = Conversation7;
                OkButton.GetComponent<NextConvo>().sceneNo = 6;
                OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressted());
            }
            if (levelNo == 8)
            {
                OkButton.GetComponent<NextConvo>().Convo = Conversation8;
                OkButton.GetComponent<NextConvo>().sceneNo = 7;
                OkButton.GetComponent<NextConvo>().StartCoroutine(OkButton.GetComponent<NextConvo>().OkPressted());
            }
        }
	}
}
