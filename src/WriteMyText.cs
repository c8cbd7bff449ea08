/*
 * Reveals text one character at a time in a Text, then shows and enables OkBtn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WriteMyText : MonoBehaviour
{
    public GameObject OkBtn;
    public Text obj;
    public string text;
    public float speed = 2f;

    public IEnumerator writetheText(Text obj, string text, float speed)
    {
        string gradualText = string.Empty;
        obj.text = "_";
        for(int i =0; i < text.Length; i++)
        {
            gradualText += text[i];
            obj.text = gradualText + string.Empty;
            // speed is seconds per character, and the button appears only after the final wait.
            // For example, 20 characters at 2 take 40 s. Empty text skips the loop and never shows
            // the button.
            yield return new WaitForSeconds(speed);
            if (i == text.Length - 1)
            {
                OkBtn.SetActive(true);
                OkBtn.GetComponent<Button>().interactable = true;
            }
        }
        obj.text = text;
    }
}//class
