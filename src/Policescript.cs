/*
 * Makes a police character chase and shoot at the player once the player enters its trigger. Start
 * chooses an opening animation from the saved level number and turns the AudioSource on or off
 * from the saved SFX setting. OnTriggerEnter records the entering object as Target and sets
 * caught; on level 1 it also stops the spline movement. From then on, Update turns Police toward
 * Lvl3MainChar each frame and moves the agent toward Target. Once Target is within stopping
 * distance it halts and starts Shoots1, whose pause flag keeps only one shot cycle running at a
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Policescript : MonoBehaviour
{
    NavMeshAgent nav;
    Animator anim;
    private float distance;
    public bool caught;
    public GameObject Target;
    public GameObject MainChar;
    public Transform Lvl3MainChar;
    public GameObject Police;   
    public GameObject bullet;
   
    Rigidbody rb;
    public GameObject PBStartPoint;
    public float speed1;
    bool pause;
    AudioSource audiosource;
    public AudioClip shootsound;
    int levelNo;
    int SFX;
    GameObject bult;
    bool weaponcooled = true;
    
    // Start is called before the first frame update
    void Start()
    {
        pause = false;
        
        nav = Police.GetComponent<NavMeshAgent>();
        audiosource = GetComponent<AudioSource>();
        // Defaults to level 1 when nothing has been saved; levels other than 1, 3, 4 and 9 play no
        // animation here.
        levelNo = PlayerPrefs.GetInt("levelNo", 1);

        if (levelNo == 1)
        {
            Police.GetComponent<Animator>().Play("run");
        }
        else if (levelNo == 3)
        {
            Police.GetComponent<Animator>().Play("opening");
        }
        else if (levelNo == 4)
        {
            Police.GetComponent<Animator>().Play("pistolidle");
        }
        else if(levelNo == 9)
              Police.GetComponent<Animator>().Play("pistolidle");
        // Defaults to 2 (audio on); 1 disables the AudioSource, and any other value leaves it as
        // set in the scene.
        SFX = PlayerPrefs.GetInt("SFX", 2);
        print(SFX);
        if (SFX == 1)
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
        else if (SFX == 2)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (caught)
        {
            distance = Vector3.Distance(transform.position, Target.transform.position);
            // The Y coordinate comes from this object, so the turn stays horizontal and the police
            // do not tilt.
            Police.transform.LookAt(new Vector3(Lvl3MainChar.transform.position.x, transform.position.y, Lvl3MainChar.transform.position.z));
            if(distance <= nav.stoppingDistance)
            {
                nav.Stop();
                Police.GetComponent<Animator>().SetBool("policemove", false);
                if (!pause && Police.GetComponent<policehealth>().shot)
                {
                    StartCoroutine(Shoots1(2f));
                }
            }
            else
            {
                nav.Resume();
                Police.GetComponent<Animator>().SetBool("policemove", true);
                Police.GetComponent<Animator>().SetBool("shoot2", false);
                // The destination is set again every frame so the agent keeps following a moving
                // Target.
                nav.SetDestination(Target.transform.position);
            }

        }//caught

    }

    void OnTriggerEnter(Collider obj)
    {
        if(obj.tag == "MainChar")
        {
            Target = obj.gameObject;
            caught = true;
            if (levelNo == 1)
            {
                Police.GetComponent<SWS.splineMove>().Stop();
            }
            
        }
    }

    /// <summary>
    /// Waits 0.5 s, then spawns a bullet at PBStartPoint and pushes it along this object's forward
    /// axis scaled by speed1. pause stays true for 0.5 + cooldown seconds, which is 2.5 s for the
    /// call in Update.
    /// </summary>
    IEnumerator Shoots1(float cooldown)
    {
        pause = true;
        Police.GetComponent<Animator>().SetBool("shoot2", true);
        yield return new WaitForSeconds(0.5f);
        bult = Instantiate(bullet, PBStartPoint.transform.position, Quaternion.identity);
        bult.SetActive(true);
        audiosource.PlayOneShot(shootsound, 0.7f);

        rb = bult.GetComponent<Rigidbody>();
        rb.AddForce(transform.forward * speed1);
      
        yield return new WaitForSeconds(cooldown);
        pause = false;
  
    }
}//class
