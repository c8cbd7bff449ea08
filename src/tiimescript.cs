using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Counts down ten seconds on screen, holding at zero.
/// </summary>
public class tiimescript : MonoBehaviour {
	
	public Text text;
	private float timeleft = 10.0f;
    public int count;

	void Start()
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
		// Clamps to 0 so the shown text stops updating once time runs out.
		if (timeleft <= 0){
			timeleft = 0;
		}
		else
		{
			timeleft -= Time.deltaTime;
			text.text =""+ timeleft;
		}
	}
}
