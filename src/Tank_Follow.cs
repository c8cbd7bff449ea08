/*
 * Makes a tank chase the player after the player enters its trigger. Update turns Tank toward
 * Player and, while outside nav.stoppingDistance, resumes the agent toward Player. Inside that
 * distance it stops the agent and starts Startpoint's "TShoot" coroutine.
 */
using UnityEngine;
using UnityEngine.AI;


public class Tank_Follow : MonoBehaviour
{
   
    public GameObject Player;
    public GameObject Tank;
    NavMeshAgent nav;
    public bool TankCaught;
    private float distance;
    public GameObject Startpoint;
    // Start is called before the first frame update
    void Start()
    {
        nav = Tank.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (TankCaught)
        {
            distance = Vector3.Distance(transform.position, Player.transform.position);
            Tank.transform.LookAt(Player.transform.position);
            if (distance <= nav.stoppingDistance)
            {

                // The coroutine is started only while Fire_Script.shot is false, so this gate
                // decides how often the tank fires.
                if (!Startpoint.GetComponent<Fire_Script>().shot)
                {
                    nav.Stop();
                    Startpoint.GetComponent<Fire_Script>().StartCoroutine("TShoot");
                }
            }
            else
            {
                nav.Resume();
                nav.SetDestination(Player.transform.position);
            }
        }
    }
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "MainChar")
        {
            TankCaught = true;
        }
    }

}//class
