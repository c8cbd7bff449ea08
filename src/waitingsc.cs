using UnityEngine;
using System.Collections;

/// <summary>
/// Holds only a five-second wait coroutine that does nothing afterward.
/// </summary>
public class waitingsc : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator waitingF()
	{
		yield return new WaitForSeconds (5f);
	}
}
