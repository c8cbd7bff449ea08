/*
 * MonoBehaviour holding one inspector-assigned GameObject reference named Levelsuccess.
 */
using UnityEngine;



public class endscript : MonoBehaviour
{

    public GameObject Levelsuccess;

    void OnTriggerEnter(Collider col)
    {
    }
}
