/*
 * Sets the Animator bool "IsGateOpen" to true when a collider tagged "Car" enters this object's
 * trigger and to false when it leaves, so the animator opens and closes the gate.
 */
using UnityEngine;

public class OnGateOpen : MonoBehaviour {

    Animator Anim;
    GameObject Car;
    // Use this for initialization
    void Start ()
    {
        Car = GameObject.FindGameObjectWithTag("Car");
        Anim = gameObject.GetComponent<Animator>(); 
    }

    void OnTriggerEnter(Collider info)
    {
        if (info.CompareTag("Car"))
        {
            Anim.SetBool("IsGateOpen", true);
            Debug.Log("Gate Open");
        }
    }
    void OnTriggerExit(Collider info)
    {
        if (info.tag == "Car")
        {
            Anim.SetBool("IsGateOpen", false);
            Debug.Log("Gate Close"); 
        }
    }
    void Update () {
	
	}
}
