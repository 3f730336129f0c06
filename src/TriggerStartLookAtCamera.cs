/*
 * The first Player-tagged entry enables the ProCamera2D component, then destroys this trigger
 * object so it fires once.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

public class TriggerStartLookAtCamera : MonoBehaviour {

    public ProCamera2D ProCameraScr;

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            
            ProCameraScr.enabled = true;


            Destroy(gameObject);


        }
    }
}
