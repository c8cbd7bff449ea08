/*
 * Ad setup waits on a one-time consent prompt, and the prompt's state is kept in PlayerPrefs.
 * "showConsent" at 0 means the prompt is still due: Start then freezes time and shows the dialog.
 * Otherwise Start resumes time and calls AdsManager.instance.AllAdsInit with the stored
 * "setConsent" choice. Yes, No and Decline hide the dialog, store the answer and resume time; only
 * Yes and Decline initialize ads. "Coming_From_OtherScene" set to 1 skips the dialog and ad setup
 * for one Start, then is reset to 0.
 */
using UnityEngine;
using System;


public class ConsentScript : MonoBehaviour
{
    [System.Serializable]
    public enum PrivacyPolicy
    {
        splinter,
        Nation,
        Trend,
        GV,
        SMG,
        Toucan
        
    }
    public PrivacyPolicy CallPrivacy;
    public string[] privacyPolicyLink;


    public GameObject dialog, NoDialog;
    void Start()
    {
        // A missing key reads as 0, so on a first run the game stays frozen until a button handler
        // sets the time scale back to 1.
        if (showConsent())
        {
            Time.timeScale = 0;
        }
        else
       {
            Time.timeScale = 1;
        }


        // When the flag is 1, this Start skips the dialog and ad setup; the reset below makes the
        // next Start run them.
        if (PlayerPrefs.GetInt("Coming_From_OtherScene") == 0)
        {
            dialog.SetActive(showConsent());


            if (!showConsent())
            {

                if (PlayerPrefs.GetInt("setConsent") == 1)
                {
                    AdsManager.instance.AllAdsInit(true);
                    Debug.Log("Consent Given as True");
                }
                else
                {
                    AdsManager.instance.AllAdsInit(false);
                    Debug.Log("Consent Given as False");

                }
            }

            Debug.Log("Initailizing start called...");
        }

        if (PlayerPrefs.GetInt("Coming_From_OtherScene") == 1)
        {
            PlayerPrefs.SetInt("Coming_From_OtherScene", 0);
        }
    }


    public void openPrivacyPolicy()
    {
        // Opening the policy marks the prompt as seen, so the next Start will not show it even if
        // no button was pressed.
        PlayerPrefs.SetInt("showConsent", 1);
        // Only the branch that matches CallPrivacy opens a page.
        if (CallPrivacy == PrivacyPolicy.GV)
        {
            Application.OpenURL("http://studio-gv.example/privacy.html");
        }

        if (CallPrivacy == PrivacyPolicy.Trend)
        {
            Application.OpenURL("http://studio-tr.example/privacy.html");
        }

        if (CallPrivacy == PrivacyPolicy.splinter)
        {
            Application.OpenURL("http://studio-sp.example/privacy.html");
        }

        if (CallPrivacy == PrivacyPolicy.Nation)
        {
            Application.OpenURL("http://studio-na.example/privacy.html");
        }

        if (CallPrivacy == PrivacyPolicy.SMG)
        {
            Application.OpenURL("http://studio-sm.example/privacy.html");
        }
        if (CallPrivacy == PrivacyPolicy.Toucan)
        {
            Application.OpenURL("http://studio-to.example/privacy.html");
        }
    }

    public void ShowConsentDialog()
    {
        dialog.SetActive(true);

    }

    public void Yes()
    {

        dialog.SetActive(false);
        NoDialog.SetActive(false);
        PlayerPrefs.SetInt("showConsent", 1);
        PlayerPrefs.SetInt("setConsent", 1);
        AdsManager.instance.AllAdsInit(true);
        Time.timeScale = 1;
        Debug.Log("Consent: Yes pressed Consent Given " + PlayerPrefs.GetInt("setConsent"));
    }

    public void No()
    {

        // Ads are not initialized here; NoDialog is shown, and ads stay uninitialized until
        // Decline or Yes runs.
        dialog.SetActive(false);
        NoDialog.SetActive(true);
        PlayerPrefs.SetInt("showConsent", 1);
        PlayerPrefs.SetInt("setConsent", 0);
        Debug.Log("Consent: No pressed Consent Given " + PlayerPrefs.GetInt("setConsent"));
        Time.timeScale = 1;
    }

    public void Decline()
    {
        dialog.SetActive(false);
        NoDialog.SetActive(false);
        // Decline leaves "showConsent" as it was and starts ads without consent.
        PlayerPrefs.SetInt("setConsent", 0);
        Debug.Log("Consent: Decline pressed Consent Given " + PlayerPrefs.GetInt("setConsent"));
        AdsManager.instance.AllAdsInit(false);
        Time.timeScale = 1;
    }


    public static bool showConsent()
    {
        // This is true while the key is 0, which includes when it was never written.
        if (PlayerPrefs.GetInt("showConsent") == 0)
        {
            return true;

        }
        else
        {
            return false;
        }
    }

    public static bool getuserconsent()
    {
        // Any stored value other than 0 counts as consent.
        if (PlayerPrefs.GetInt("setConsent") == 0)
        {

            return false;

        }
        else
        {
            return true;
        }
    }

    private void OnApplicationQuit()
    {
        // Clearing the flag on quit lets the next launch's Start run the full consent path.
        if (PlayerPrefs.GetInt("Coming_From_OtherScene") == 1)
        {
            PlayerPrefs.SetInt("Coming_From_OtherScene", 0);
        }
    }
}
