/*
 * When a Player-tagged collider enters, stores Point as that player's RespawnPoint, replacing any
 * earlier one.
 */
using UnityEngine;

public class TriggerRespawnPoint : MonoBehaviour {

    public Transform Point;

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {

            PlayerController PC = other.GetComponent<PlayerController>();

            PC.RespawnPoint = Point;


        }
    }
}
