/*
 * Trigger zone for the player: entering sets the player's PointOpora and clears its rope state,
 * while leaving hands over NapravleniePovorota, plays "Ubr" on two control buttons, ends the
 * current turn and arms a new one, then shows the turn tutorial or plays "Dob" on the third
 * button.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public float NapravleniePovorota;
    public GameObject PointOpora;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {

            PlayerController PC = other.GetComponent<PlayerController>();


            PC.PointOpora = PointOpora;
            PC.DlinnaKanataBool = false;
            PC.UsedPointOporaGO = null;

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {

            PlayerController PC = other.GetComponent<PlayerController>();


            PC.NapravleniePovorota = NapravleniePovorota;

            PC.AnimationButtonUpr[0].Play("Ubr");

            PC.AnimationButtonUpr[1].Play("Ubr");

            PC.OkonchaniePovorota();

            PC.DontTurnButton = true;

            PC.PovorotBool = true;

            PC.VyravnivanieVectorPeredTurn = PC.VyravnivanieVector;

            PC.VyravnivaniePeredTurnBool = true;


            // The tutorial shows until the saved flag equals 1; a missing key reads as 0.
            if (PlayerPrefs.GetInt("TutorialForInGame") != 1)
            {

                PC.MenuScr.ShowTutorForTurn();

            }

            else
            {

                PC.AnimationButtonUpr[2].Play("Dob");

            }




        }
    }
    

}
