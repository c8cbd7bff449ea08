/*
 * Lets the player pick up and drop a nearby object with one button. The trigger callbacks keep
 * CurrentBox pointing at the object in range and show or hide the button. PickObjectsWithClick
 * uses PickOption as the carry state: true means empty hands, so a press picks up, and false means
 * a press drops. Picking parents the object to the "mixamorig:Hips" child of this object's parent,
 * freezes its physics and blocks the punch and power buttons until it is dropped. levelNo is read
 * from PlayerPrefs at start and decides which level end point appears when a person is picked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class MyPickObjects : MonoBehaviour {
	[Serializable]
	public class TriggerEvent : UnityEvent { }

	[SerializeField]
	public TriggerEvent PickObject;
	public Button BTN;
	public GameObject CurrentBox;
	public GameObject PunchBtn,PowerBtn;
	public bool PickOption = true;
	public GameObject Level2Endpoint,Level9endpoint;
	public GameObject arrow;
	int levelNo;
	// Use this for initialization
	void Start () {

		// levelNo falls back to 1 when no value has been stored.
		levelNo = PlayerPrefs.GetInt ("levelNo", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{		
		// Only Cube, Human and Car tags arm the pick button, and only with empty hands. Leaving
		// range clears the target again.
		if (PickOption && (obj.tag == "Cube" || obj.tag == "Human" || obj.tag == "Car")) {
			BTN.gameObject.SetActive (true);
			CurrentBox = obj.gameObject;
		}

	}
	void OnTriggerExit(Collider obj)
	{
		// While an object is carried, PickOption is false, so walking away keeps CurrentBox set
		// and the drop branch still has the carried object.
		if (PickOption && (obj.tag == "Cube" || obj.tag == "Human" || obj.tag == "Car")) {
			BTN.gameObject.SetActive (false);
			CurrentBox = null;
		}
		
	}
	/// <summary>
	/// Clears the target and hides the button, but leaves PickOption and any parenting unchanged.
	/// </summary>
	public void ObjectsNull()
	{
		CurrentBox = null;
		BTN.gameObject.SetActive (false);
	}
public void PickObjectsWithClick()
{
	// CurrentBox must be non-null here; the button only appears after a trigger enter has set it.
	if (PickOption == true ) {
		PickOption = false;

			// A Car sets the PickCar bool, and anything else drives the PickCrate float to 1,
			// which the drop branch sets back to 0.
			if (CurrentBox.tag == "Car") {
				gameObject.GetComponentInParent<Animator> ().SetBool ("PickCar", true);
				PunchBtn.GetComponent<Button> ().interactable = false;
				PowerBtn.GetComponent<Button> ().interactable = false;

			} else {
				gameObject.GetComponentInParent<Animator> ().SetFloat ("PickCrate", 1);
				PunchBtn.GetComponent<Button> ().interactable = false;
				PowerBtn.GetComponent<Button> ().interactable = false;
			}

		// Listeners run after the animator is updated but before the object is reparented and
		// positioned.
		PickObject.Invoke ();

			if (CurrentBox.GetComponent<BoxCollider> () != null) {
				CurrentBox.GetComponent<BoxCollider> ().enabled = false;
		}
			// FindChild looks only at direct children of the parent, so the Hips bone must sit
			// directly under it.
			CurrentBox.transform.parent = gameObject.transform.parent.FindChild ("mixamorig:Hips").transform;
	
			// Making the body kinematic stops physics from pulling the object away from the bone
			// it is parented to.
			if (CurrentBox.GetComponent<Rigidbody> () != null)
		CurrentBox.GetComponent<Rigidbody> ().isKinematic = true;

			if (CurrentBox.gameObject.tag == "Cube") {
				// These offsets are local to the Hips bone. A Cube copies the carrier's world
				// rotation, while a person gets a fixed local rotation.
				CurrentBox.transform.localPosition = new Vector3 (-0.017f, 0.153f, 0.48f);
				CurrentBox.transform.rotation = gameObject.transform.parent.rotation;
			} else if(CurrentBox.gameObject.tag == "Human" || CurrentBox.gameObject.tag =="Thief")
			{
				BTN.gameObject.SetActive (false);
				CurrentBox.gameObject.GetComponent<Animator> ().SetBool ("Pick", true);
				CurrentBox.GetComponent<CapsuleCollider> ().enabled = false;
				CurrentBox.transform.localPosition = new Vector3 (0.224f, -0.18f, 0.337f);
				CurrentBox.transform.localRotation = Quaternion.Euler (-1.594727f, 86.17345f,22.15701f);
				// For a person the button ends up visible again so it can be used to drop them.
				// For a car it stays hidden.
				BTN.gameObject.SetActive (true);

				PunchBtn.GetComponent<Button> ().interactable = false;
				PowerBtn.GetComponent<Button> ().interactable = false;
				print("levelhere"+levelNo);
				// Level 2 shows its end point and hides the guide arrow, and level 9 only shows
				// its end point.
				if(levelNo ==2)
				{
					Level2Endpoint.SetActive(true);
					arrow.SetActive(false);
				}

				if(levelNo ==9)
				{
					Level9endpoint.SetActive(true);
				}


			}
			else if(CurrentBox.gameObject.tag == "Car")
			{
				BTN.gameObject.SetActive (false);
				PunchBtn.GetComponent<Button> ().interactable = false;
				PowerBtn.GetComponent<Button> ().interactable = false;
				CurrentBox.transform.localPosition = new Vector3 (0.012f, -0.016f, 0.096f);


			}
				

	}
		else 
		{
			// Drop order: restore the flag and animator, re-enable the buttons and physics, then
			// unparent.
			PickOption = true;
			gameObject.GetComponentInParent<Animator>().SetFloat("PickCrate",0);
			PunchBtn.GetComponent<Button> ().interactable = true;
			PowerBtn.GetComponent<Button> ().interactable = true;

			if (CurrentBox.GetComponent<Rigidbody> () != null)
			CurrentBox.GetComponent<Rigidbody> ().isKinematic = false;
			CurrentBox.transform.parent = null;
			// Keeps only the carrier's yaw, so the dropped object stands upright and faces the
			// same way as the carrier.
			CurrentBox.transform.eulerAngles =  new Vector3(0,transform.eulerAngles.y, 0);

			BTN.gameObject.SetActive (false);
			if (CurrentBox.GetComponent<BoxCollider> () != null)
				CurrentBox.GetComponent<BoxCollider> ().enabled = true;
			// A dropped person also gets root motion off, the capsule collider back on and the
			// Pick bool cleared.
			if (CurrentBox.gameObject.tag == "Human" || CurrentBox.gameObject.tag =="Thief") {
			CurrentBox.gameObject.GetComponent<Animator> ().applyRootMotion = false;
				CurrentBox.GetComponent<CapsuleCollider> ().enabled = true;
				CurrentBox.gameObject.GetComponent<Animator> ().SetBool ("Pick",false);
				PunchBtn.GetComponent<Button> ().interactable = true;
				PowerBtn.GetComponent<Button> ().interactable = true;
		}
	}
}
}
