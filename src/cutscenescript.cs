/*
 * Starts the scene for the saved level: Awake applies the music and shadow settings, reads levelNo
 * from PlayerPrefs, places maincharacter at that level's marker and runs one level coroutine.
 * Levels 1 to 4, 8 and 9 follow the same path: they switch on the level's actors and cutscene
 * camera, wait, spawn the fadepain prefab, wait three more seconds, hand control to maincharacter
 * and maincam, then open the brief. The other levels skip the cutscene and go straight to their
 * setup and brief. Every brief is run by the briefconvo component on BriefOkButton, which is given
 * a conversation array and a BriefNo before its OkPress coroutine starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cutscenescript : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned between the two waits of a cutscene; the camera switch follows three seconds
    /// later.
    /// </summary>
    public GameObject fadepain;
    /// <summary>
    /// Moved in Awake to the start marker of the current level, and activated by every level
    /// coroutine except Level6Manager.
    /// </summary>
    public GameObject maincharacter;
    public GameObject maincharacter1;
    public GameObject maincharacter2;
    public GameObject maincam;
    public GameObject minimap;

    //conversations
    public string[] conversation;
    /// <summary>
    /// conversation holds the level 1 brief and conversationN holds the brief for level N + 1, so
    /// Level9Manager passes conversation8; each array is handed to briefconvo.Convo.
    /// </summary>
    public string[] conversation1;
    public string[] conversation2;
    public string[] conversation3;
    public string[] conversation4;
    public string[] conversation5;
    public string[] conversation6;
    public string[] conversation7;
    public string[] conversation8;
    public string[] conversation9;

    public GameObject okbtn;
    public Text convoText;
    public GameObject cutscenetext;

    /// <summary>
    /// Replaced in Awake by the "levelNo" pref, which defaults to 1, so a value set in the
    /// inspector never picks the level.
    /// </summary>
    public int levelNo;

    //joystick
    public Image LeftAnalog;
    public Image LeftAnalogBg;
    public GameObject InfoBox;
    //Briefing screen
    public GameObject Mmap;
    public GameObject BriefOkButton;
    public GameObject Brieftextbar;
    //level
    public GameObject Level;
    //enemies
    public int NoEnemies;
    //lock mmap in lvl5 n lvl4

    public bool Lvl5;
    public bool Lvl4;
    //kill count
    public int killCount;
    //health
    public GameObject PHealth;
    public GameObject pause;
    public GameObject CImage;
    public GameObject SoundG;
    /// <summary>
    /// BGMV and HG hold the "BGM" and "HG" prefs, which main's settings toggles write as 1 for off
    /// and 2 for on.
    /// </summary>
    int BGMV;
    int HG;
    public GameObject DirLight;

    public GameObject Level1Cam;
    public GameObject Level1Char1;
    public GameObject Level1Char2;
    public GameObject Level1talkbox;

    public GameObject Level3En1;
    public GameObject Level3En2;
    public GameObject Level3car;
    public GameObject Level3cam;

    public GameObject Level4En1;
    public GameObject Level4En2;
    public GameObject Level4Civ;
    public GameObject Level4cam;

    public GameObject Lvl6cam;

    public GameObject Level3En3;
    public GameObject Level3En4;


    public GameObject Level8En1;
    public GameObject Level8En2;
    public GameObject Level8En3;
    public GameObject Level8Acar;
    public GameObject Level8cam;

    public GameObject Level9En1;
    public GameObject Level9En2;
    public GameObject Level9En3;
    public GameObject Level9cam;
    public GameObject Level9Mayor;

    public GameObject Level4En3;
    public GameObject Level4En4;
    public GameObject Level4Civ2;

    public GameObject Level10En1;
    public GameObject Level10En2;
    public GameObject Level10En3;
    public GameObject Level10En4;
    public GameObject Level10En5;
    public GameObject Level10En6;
    public GameObject sword;
    public GameObject Level2things;
    public GameObject Level2cam;
    public GameObject Level2wdie;
    public GameObject lvl5Mayor;
    public GameObject Lvl5guards1;
    public GameObject lvl5guards2;
    public GameObject lvl5talkbox;
    //lvl9
    public GameObject level9M;
    public GameObject Level8police;
    public GameObject Arrow;

    /// <summary>
    /// gansgtertalk reads this through the object named "GameManager " to choose the level 1
    /// conversation with Boss.
    /// </summary>
    public bool isBagPicked;
    bool onced;

    void Awake()
    {
        // With no saved value, the default of 2 keeps SoundG active; a value other than 1 or 2
        // leaves SoundG as it was in the scene.
        BGMV = PlayerPrefs.GetInt("BGM", 2);
        if (BGMV == 1)
        {
            SoundG.SetActive(false);
        }
        else if (BGMV == 2)
        {
            SoundG.SetActive(true);
        }

        // A value of 1 turns DirLight's shadows off by setting their strength to 0, and 2 sets
        // 0.8; DirLight needs a Light component.
        HG = PlayerPrefs.GetInt("HG", 2);
        if (HG == 1)
        {
            DirLight.GetComponent<Light>().shadowStrength = 0;
        }
        else if (HG == 2)
        {
            DirLight.GetComponent<Light>().shadowStrength = 0.8f;
        }


        levelNo = PlayerPrefs.GetInt("levelNo", 1);

        // Runs before the switch for every levelNo, so Level needs one child per level; a levelNo
        // below 1 or above Level's child count makes GetChild fail and no coroutine starts.
        maincharacter.transform.position = Level.transform.GetChild(levelNo - 1).transform.GetChild(0).transform.position;
        // Time.timeScale is reset to 1 because WaitForSeconds counts scaled time, so a timeScale
        // of 0 carried over from another scene would stall the cutscene waits. A levelNo outside 1
        // to 10 starts no coroutine.
        switch (levelNo)
        {
            case 1:
                Time.timeScale = 1;
                StartCoroutine(Level1CutSceneManage());
                break;
            case 2:
                Time.timeScale = 1;
                StartCoroutine(Level2CutSceneManage());
                break;
            case 3:
                Time.timeScale = 1;
                StartCoroutine(Level3Manager());
                break;
            case 4:
                Time.timeScale = 1;
                StartCoroutine(Level4Manager());
                break;
            case 5:
                Time.timeScale = 1;
                StartCoroutine(Level5Manager());
                break;
            case 6:
                Time.timeScale = 1;
                StartCoroutine(Level6Manager());
                break;
            case 7:
                Time.timeScale = 1;
                StartCoroutine(Level7Manager());
                break;
            case 8:
                Time.timeScale = 1;
                StartCoroutine(Level8Manager());
                break;
            case 9:
                Time.timeScale = 1;
                StartCoroutine(Level9Manager());
                break;
            case 10:
                Time.timeScale = 1;
                StartCoroutine(Level10Manager());
                break;
        }
    }


    //kidnapping cutscene
    public IEnumerator Level1CutSceneManage()
    {
        // Level 1 timeline: the snatch animation plays for 3 seconds, then fadepain spawns; 3
        // seconds later, at 6 seconds, the cutscene actors and camera are turned off and play
        // begins.
        Level1Char1.SetActive(true);
        Level1Char2.SetActive(true);
        Level1Char2.GetComponent<Animator>().SetBool("snatch", true);
        Level1Cam.SetActive(true);
        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level1Char1.SetActive(false);
        Level1Char2.GetComponent<Animator>().SetBool("snatch", false);
        Level1Char2.SetActive(false);
        Level1Cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        NoEnemies = 2;
        // BriefOkButton is activated before its coroutine starts because Unity will not start a
        // coroutine on an inactive GameObject.
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        // Convo and BriefNo are assigned before OkPress starts so the brief shows this level's
        // lines; starting it through briefconvo ties the coroutine to BriefOkButton, so
        // deactivating that object stops it.
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 1;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    //lvl2
    public IEnumerator Level2CutSceneManage()
    {
        // The first yield returns control to Awake, so the setup below runs on a later frame
        // rather than inside Awake.
        yield return new WaitForSeconds(0f);
        Level2things.SetActive(true);
        // The ntodie flag starts Level2wdie's animation for the cutscene and is not cleared
        // afterwards.
        Level2wdie.GetComponent<Animator>().SetBool("ntodie", true);
        Level2cam.SetActive(true);
        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level2cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        // Arrow is switched on only for level 2.
        Arrow.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation1;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 2;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// The 4.5 seconds of cutscene plus the 3-second fade wait mean play starts about 7.5 seconds
    /// after Awake.
    /// </summary>
    public IEnumerator Level3Manager()
    {
        yield return new WaitForSeconds(0f);
        // Matches the four Level3En objects activated below; Level3car is not counted.
        NoEnemies = 4;
        Level3En1.SetActive(true);
        Level3En2.SetActive(true);
        Level3En3.SetActive(true);
        Level3En4.SetActive(true);
        Level3car.SetActive(true);
        Level3cam.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level3cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation2;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 3;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    public IEnumerator Level4Manager()
    {
        yield return new WaitForSeconds(0f);
        // Counts the four Level4En objects and leaves out the two civilians.
        NoEnemies = 4;
        Level4En1.SetActive(true);
        Level4En2.SetActive(true);
        Level4Civ.SetActive(true);
        Level4En3.SetActive(true);
        Level4En4.SetActive(true);
        Level4Civ2.SetActive(true);
        Level4cam.SetActive(true);
        yield return new WaitForSeconds(3f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level4cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation3;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 4;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// There is no cutscene camera or fade: the Mayor, guards and talk box appear, and play and the
    /// brief start without a wait. NoEnemies is not set and keeps its current value.
    /// </summary>
    public IEnumerator Level5Manager()
    {
        yield return new WaitForSeconds(0f);
        lvl5Mayor.SetActive(true);
        Lvl5guards1.SetActive(true);
        lvl5guards2.SetActive(true);
        lvl5talkbox.SetActive(true);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation4;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 5;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// Only Lvl6cam and the brief are switched on here, with no fade.
    /// </summary>
    public IEnumerator Level6Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 3;
        Lvl6cam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation5;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 6;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// Level 7 has no cutscene; only the enemy count, player, camera and brief are set.
    /// </summary>
    public IEnumerator Level7Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 3;
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation6;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 7;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// A 2.5-second cutscene plus the 3-second fade wait means play starts about 5.5 seconds in;
    /// the brief uses conversation8 with BriefNo 9.
    /// </summary>
    public IEnumerator Level9Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 4;
        Level9En1.SetActive(true);
        Level9En2.SetActive(true);
        Level9En3.SetActive(true);
        Level9Mayor.SetActive(true);
        level9M.SetActive(true);
        Level9cam.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level9cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation8;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 9;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// Follows the same 5.5-second timeline as level 9; the brief uses conversation7 with BriefNo
    /// 8.
    /// </summary>
    public IEnumerator Level8Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 4;
        Level8En1.SetActive(true);
        Level8En2.SetActive(true);
        Level8En3.SetActive(true);
        Level8Acar.SetActive(true);
        Level8cam.SetActive(true);
        Level8police.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Instantiate(fadepain);
        yield return new WaitForSeconds(3f);
        Level8cam.SetActive(false);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation7;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 8;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
    /// <summary>
    /// There is no cutscene: six enemies are activated together with the player, and the count is
    /// set to match.
    /// </summary>
    public IEnumerator Level10Manager()
    {
        yield return new WaitForSeconds(0f);
        NoEnemies = 6;
        Level10En1.SetActive(true);
        Level10En2.SetActive(true);
        Level10En3.SetActive(true);
        Level10En4.SetActive(true);
        Level10En5.SetActive(true);
        Level10En6.SetActive(true);
        maincharacter.SetActive(true);
        maincam.SetActive(true);
        BriefOkButton.SetActive(true);
        Brieftextbar.SetActive(true);
        BriefOkButton.GetComponent<briefconvo>().Convo = conversation9;
        BriefOkButton.GetComponent<briefconvo>().BriefNo = 10;
        BriefOkButton.GetComponent<briefconvo>().StartCoroutine(BriefOkButton.GetComponent<briefconvo>().OkPress());
    }
}
