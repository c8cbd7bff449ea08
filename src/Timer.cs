/*
 * Counts Level_clockTime down by frame time while allowTimer is set and shows it as mm:ss. At zero
 * it shows UnSuccessful, requests an interstitial once if AdsManager exists, and stops the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timerText;
    public float Level_clockTime;
    public bool allowTimer;
    public GameObject UnSuccessful;

    private bool canshow = true;

    public void LevelTimer()
    {
        if (Level_clockTime > 0f)
        {
            Level_clockTime -= Time.deltaTime;
        }
        // The cast binds before % and /, so 125.7 s becomes 125 and displays "02:05".
        int sec = (int)Level_clockTime % 60;
        int min = (int)Level_clockTime / 60;
        timerText.text = min.ToString("00") + ":" + sec.ToString("00");
    }

    // Update is called once per frame
    void Update()
    {
        if (allowTimer)
        {
            LevelTimer();

            if (Level_clockTime <= 0f)
            {
                UnSuccessful.SetActive(true);

                if (canshow)
                {
                    if (AdsManager.instance)
                    {
                        AdsManager.instance.ShowIronsourceInterstitial();
                    }
                    canshow = false;
                }

                allowTimer = false;
            }
        }

    }//update
}//class
