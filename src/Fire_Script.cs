using System.Collections;
using UnityEngine;

/// <summary>
/// The tank's gun at its start point: Tank_Follow starts TShoot by name while shot is false.
/// </summary>
public class Fire_Script : MonoBehaviour
{
    public bool shot;
    public GameObject bullet;
    public float speed;
    public float cooldown = 2f;
    public AudioClip shootsound;
    AudioSource audiosource;
    GameObject bult;
    Rigidbody rb;

    void Start()
    {
        audiosource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// shot stays true for the whole volley, so Tank_Follow starts no second one until the cooldown
    /// ends.
    /// </summary>
    IEnumerator TShoot()
    {
        shot = true;
        bult = Instantiate(bullet, transform.position, transform.rotation);
        bult.SetActive(true);
        audiosource.PlayOneShot(shootsound, 0.7f);

        rb = bult.GetComponent<Rigidbody>();
        rb.AddForce(transform.forward * speed);

        yield return new WaitForSeconds(cooldown);
        shot = false;
    }
}//class
