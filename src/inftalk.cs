/*
 * When the main character enters this trigger, it fires once, hides the analog stick images and
 * its own mesh, and starts the Informant's talk animation. From then on it turns Lvl3mainC toward
 * Infor every frame.
 */
using UnityEngine;

public class inftalk : MonoBehaviour {

	public GameObject Informant;
	public GameObject Lvl3MainChar;
	public string[] conversation3;
	public GameObject CutSceneText;
	public GameObject OkButton;
	public UnityEngine.UI.Image LeftAnalog;
	public UnityEngine.UI.Image LeftAnalogBg;
	public GameObject Minimap;
	public GameObject Mmap;
	public Transform Infor;
	public Transform Lvl3mainC;
	bool reach;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(reach == true){
			Lvl3mainC.transform.LookAt(Infor);
		}
	}
	void OnTriggerEnter(Collider obj){
		if (obj.tag == "MainChar")
		{
			// Disabled first so re-entering the trigger cannot repeat the setup.
			GetComponent<BoxCollider>().enabled = false;
			reach = true;
			LeftAnalog.GetComponent<UnityEngine.UI.Image>().enabled = false;
			LeftAnalogBg.GetComponent<UnityEngine.UI.Image>().enabled = false;
			Informant.GetComponent<Animator>().SetBool("InfTalk", true);
			GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
