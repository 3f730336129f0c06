/*
 * When the player enters, plays the Boss camera animation, shows and activates the boss, then
 * destroys this trigger so it fires once.
 */
using UnityEngine;

public class TriggerPojavlenieBassa : MonoBehaviour
{
    public Boss BossScr;

    void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player") {
            other.gameObject.GetComponent<PlayerController>().PointTargetCameraForBoss.Play("Boss");
            BossScr.SprBoss.enabled = true;
            BossScr.Active = true;
            Destroy(gameObject);
        }
    }
}
