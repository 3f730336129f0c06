/*
 * Each time the player enters, Road is moved 150 units up its local Y axis.
 */
using UnityEngine;

public class TriggerNewRoad : MonoBehaviour
{
    public GameObject Road;

    void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player") {
            Road.transform.localPosition = new Vector3(Road.transform.localPosition.x, Road.transform.localPosition.y + 150, Road.transform.localPosition.z);
        }
    }
}
