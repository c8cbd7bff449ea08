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
		// Clamps to 0 and shows it, so the text holds at 0 once time runs out.
		if (timeleft <= 0){
			timeleft = 0;
			text.text =""+ timeleft;
		}
		else
		{
			timeleft -= Time.deltaTime;
			text.text =""+ timeleft;
		}
	}
}
