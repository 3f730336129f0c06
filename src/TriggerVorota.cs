/*
 * Offers the gravity gate while the player is inside this trigger. On entry it stores the gate
 * point, shows the activation button, starts the Vorota sound and movement, and allows use. On
 * exit it undoes these, calls OkonchaniePovorota and replays the player's base animation.
 */
using UnityEngine;

public class TriggerVorota : MonoBehaviour
{
    private PlayerController PC;
    public Transform PointGravityGate;
    public Vorota VorotaScr;

    void Start() 
    {
        // PC is found by tag once in Start, not taken from the entering collider.
        PC = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }
    void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player") {
            PC.PointGravityGate = PointGravityGate;
            PC.ButtonActivateGravityGate.gameObject.SetActive(true);
            PC.ButtonActivateGravityGate.GetComponent<Animator>().Play("Dob");
            VorotaScr.SoundDvizh();
            VorotaScr.StartBool = true;
            PC.GravityGateAllowedBool = true;
        }
    }

    void OnTriggerExit(Collider other) 
    {
        if (other.tag == "Player") {
            PC.PointGravityGate = null;
            PC.ButtonActivateGravityGate.GetComponent<Animator>().Play("Ubr");
            PC.GravityGateAllowedBool = false;
            PC.OkonchaniePovorota();
            // The clip name is built from UsedNumberPlayer: 2 gives "Full(2)".
            PC.PlayerAnimator.Play("Full(" + PC.UsedNumberPlayer + ")");
        }
    }
}
