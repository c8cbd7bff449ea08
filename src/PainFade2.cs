/*
 * Creates a full-screen colour overlay that fades in, fades out and then removes itself. Awake
 * calls FadeIn with black, which builds a one-pixel texture, adds a GUITexture and starts
 * DoFadeIn. When DoFadeIn has raised alpha to 1, it starts DoFade, which lowers alpha to 0 and
 * destroys the GameObject and the texture. Each phase lasts 2 seconds, the length FadeIn passes to
 * DoFadeIn.
 */
using UnityEngine;
using System.Collections;

public class PainFade2 : MonoBehaviour {


	[HideInInspector]
	public GameObject painFadeObj;
	void Awake () {
		painFadeObj = gameObject;
		FadeIn(Color.black, 3);
	}






	public void FadeIn(Color color, float fadeLength)
	{
		Texture2D blank = new Texture2D(1, 1);
		blank.SetPixel(0, 0, color);
		blank.Apply();
		painFadeObj.layer = 14;
		painFadeObj.AddComponent<GUITexture>();
		// A GUITexture is placed in viewport space, so (0.5, 0.5) is the screen centre.
		painFadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000.0f);
		// The coroutine runs up to its first yield right away and sets alpha to 0 before the
		// texture is assigned, so the overlay starts transparent.
		StartCoroutine(DoFadeIn(2.0f,true));
		painFadeObj.GetComponent<GUITexture>().texture = blank;

	}
	
	
	
	IEnumerator DoFade(float fadeLength, bool destroyTexture)
	{
		Vector4 tempColorVec = GetComponent<GUITexture>().color;
		tempColorVec.w = 0.0f;
		GetComponent<GUITexture>().color = tempColorVec;
		float time = 0.0f;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			// Alpha falls from 1 to 0. With a 2 s fade, time 0.5 gives InverseLerp(2, 0, 0.5) =
			// 0.75.
			tempColorVec.w = Mathf.InverseLerp(fadeLength, 0.0f, time);
			GetComponent<GUITexture>().color = tempColorVec;
			yield return 0;
		}
		// Destroy takes effect at the end of the frame, so the next line can still find the
		// GUITexture and destroy its texture.
		Destroy(gameObject);
		if (destroyTexture)
			Destroy(GetComponent<GUITexture>().texture);
	}
	
	IEnumerator DoFadeIn(float fadeLength, bool destroyTexture)
	{
		Vector4 tempColorVec = GetComponent<GUITexture>().color;
		tempColorVec.w = 0.0f;
		GetComponent<GUITexture>().color = tempColorVec;
		float time = 0.0f;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			// Alpha rises from 0 toward 1. With a 2 s fade, time 0.5 gives 0.25.
			tempColorVec.w = Mathf.InverseLerp(0, fadeLength, time);
			GetComponent<GUITexture>().color = tempColorVec;
			yield return 0;
		}
		StartCoroutine(DoFade(fadeLength,true));
	}
}
