/*
 * Tracks tank health on a UI slider and removes the tank when it runs out. Each trigger contact
 * with a "PowerB" collider applies 15 damage. If the slider's range admits 100 and 0, six hits
 * leave 10 and the seventh brings it to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Tank_Health : MonoBehaviour
{
    public Slider TankHealthIm;
    public GameObject DestroyedEffect;
    public GameObject TankBrokenEffect;
    public GameObject CutsceneManager;
    public GameObject SuccesfulImage;
    public GameObject TankCaught;
    public bool isTankDead;
    public AudioClip explode;
    AudioSource audiosource;
    // Start is called before the first frame update
    void Start()
    {
        audiosource = GetComponent<AudioSource>();
        TankHealthIm.GetComponent<Slider>().value = 100;
    }

    public IEnumerator TankDamage(int THamount)
    {
        TankHealthIm.GetComponent<Slider>().value -= THamount;
        // isTankDead together with the disabled collider keeps later hits, including those during
        // the 2.5 s wait, from repeating the death sequence.
        if (TankHealthIm.GetComponent<Slider>().value <= 0 && !isTankDead)
        {
            isTankDead = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            audiosource.Stop();
            audiosource.PlayOneShot(explode, 0.7f);
            TankCaught.GetComponent<Tank_Follow>().TankCaught = false;
            TankBrokenEffect.SetActive(true);
            DestroyedEffect.SetActive(true);
            gameObject.GetComponent<NavMeshAgent>().Stop();
            CutsceneManager.GetComponent<cutscenescript>().killCount += 1;
            print("killcount" + CutsceneManager.GetComponent<cutscenescript>().killCount);
            // The explosion and effects play during this delay before the minimap item and the
            // object are removed.
            yield return new WaitForSeconds(2.5f);
            gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so this still runs. The level succeeds
            // when the incremented kill count equals NoEnemies.
            if (CutsceneManager.GetComponent<cutscenescript>().killCount == CutsceneManager.GetComponent<cutscenescript>().NoEnemies)
            {
                SuccesfulImage.GetComponent<LUnsuccesfulScript>().LeveLSuccesful();
            }
        }
    }
  
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "PowerB")
        {
            StartCoroutine(TankDamage(15));
        }
    }

}//class
