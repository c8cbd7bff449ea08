/*
 * Makes Gangster chase Target once a collider tagged "talk" enters this trigger. The splineMove
 * path stops, the NavMeshAgent steers Gangster each frame, and within the agent's stopping
 * distance the level is failed through LUnsuccesfulScript after one second.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class enemyfollow : MonoBehaviour {

	public GameObject Gangster;
	UnityEngine.AI.NavMeshAgent nav;
	Animator anim;
	float distance;
	bool caught;
	public GameObject Target;
	public GameObject UnSuccesfullImage;
	bool fail;
	bool canshow = true;
	
	void Start () {
		nav = Gangster.GetComponent<UnityEngine.AI.NavMeshAgent>();
		
	}
	void Update ()
    {
        if (caught == true)
        {
            // Distance is measured from this object's position, not Gangster's, and compared with
            // the agent's stoppingDistance.
            distance = Vector3.Distance(transform.position, Target.transform.position);
            Gangster.transform.LookAt(Target.transform);
            if (distance <= nav.stoppingDistance)
            {
                Gangster.GetComponent<Animator>().SetBool("EnemyMove", false);
                // fail is set as ending starts, so the level fails once.
                if (!fail)
                {
                    fail = true;
                    StartCoroutine(ending());
                }
                
            }
            else
            {
                Gangster.GetComponent<Animator>().SetBool("EnemyMove", true);
                nav.SetDestination(Target.transform.position);
            }
        }
    }
    IEnumerator ending()
    {
        
        yield return new WaitForSeconds(1);
        UnSuccesfullImage.GetComponent<LUnsuccesfulScript>().LevelFail();
    }
    void OnTriggerEnter(Collider obj)
	{
        if (obj.tag == "talk")
        {
            Gangster.GetComponent<splineMove>().Stop();
            // caught is never cleared, so the chase continues for the rest of the scene.
            caught = true;
        }
	}
}
