/*
 * A trigger on a stone in the boss fight. When the player enters, it hands the parent object to
 * PlayerController as StoneToRevert and shows the revert button. Half a second later it hides the
 * button and switches this trigger off. Touching an End-tagged collider destroys the parent.
 */
using UnityEngine;

public class RevertStoneBoss : MonoBehaviour
{    
    [HideInInspector]public Boss BossScr;
    [HideInInspector]public Transform BossTr;
    [HideInInspector]public Transform RoditelTr;

    [Tooltip("При нажатии на кнопку респавним камень который полетит к боссу и при этом текущий камень полностью уничтожаем")]
    public GameObject StoneFlyToBoss;
    private PlayerController PC;

    void Start()
    {
        // The parent is cached here for the End case.
        RoditelTr = transform.parent;
    }

    private void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player") {
            PC = other.GetComponent<PlayerController>();
            PC.StoneToRevert = transform.parent.gameObject;
            PC.AnimButStoneRevert.Play("Dob");
            Invoke("HideButRevert",0.5f);
        }
        else if (other.tag == "End") {
            Destroy(RoditelTr.gameObject);
        }
    }

    void HideButRevert()
    {
        PC.AnimButStoneRevert.Play("Ubr");
        GetComponent<BoxCollider>().enabled = false;
    }
}
