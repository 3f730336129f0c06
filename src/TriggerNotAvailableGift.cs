/*
 * When the player enters, offers GiftGo through PlayerController: it sets NotAvailableGiftBool and
 * shows the button, then switches this trigger off. After one second it withdraws the offer if the
 * flag is still set.
 */
using UnityEngine;

public class TriggerNotAvailableGift : MonoBehaviour
{
    public GameObject GiftGo;
    private PlayerController PC;

    private void Start() {
        GetComponent<SpriteRenderer>().enabled = false;
    }

    private void OnTriggerEnter(Collider other) 
    {
        if (other.tag == "Player") {
            PC = other.gameObject.GetComponent<PlayerController>();
            PC.NotAvailableGiftBool = true;
            PC.NotAvailableGiftButton.Play("Dob");
            PC.NotAvailableGiftGo = GiftGo;
            GetComponent<BoxCollider>().enabled = false;
            Invoke("Deact",1f);
        }
    }
    private void Deact() {
        // If other code has already cleared the flag, the offer is left alone.
        if (PC.NotAvailableGiftBool) {
            PC.NotAvailableGiftBool = false;
            PC.NotAvailableGiftButton.Play("Ubr");
            PC.NotAvailableGiftGo = null;
        }
    }
}
