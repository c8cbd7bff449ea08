/*
 * Runs the inspector-assigned triggerEnterEvents whenever a collider tagged "Ammocar" enters this
 * object's trigger.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class TriggerEvents : MonoBehaviour {

    [Serializable]
    public class CustomEvents : UnityEvent { }

    [SerializeField]
    public CustomEvents triggerEnterEvents;

    void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Ammocar"))
        {
            triggerEnterEvents.Invoke();
        }
    }
}//class
