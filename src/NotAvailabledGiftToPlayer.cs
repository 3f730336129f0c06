/*
 * A level pickup. Once its Run flag is set from outside, it flies toward the player at 20 units
 * per second. Within 0.3 units it adds AmountGift coins or crystals to PlayerPrefs, updates the
 * player's counter text, plays a sound and destroys itself. Collection is remembered per level, so
 * a collected gift removes itself and its Trigger when the level loads again.
 */
using UnityEngine;

/// <summary>
/// Скрипт для подарка который можно схватить только после завершения всего сленга, он двигается сам к игроку
/// </summary>
public class NotAvailabledGiftToPlayer : MonoBehaviour
{
    [HideInInspector]public Transform Player;
    public enum TypeGifts {
        Coins,
        Crystals
    }

    [HideInInspector]public bool Run;

    [Tooltip("нумерация префаба")]public int NumberGifts;

    public GameObject Trigger;
    [Tooltip("Размер награды")]public int AmountGift;

    public TypeGifts TypeGift;
    private SoundManager SM;

    void Start()
    {
        // The key joins the level number and NumberGifts as text: level 3, gift 1 gives the key
        // "31".
        if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("LevelInProcess").ToString() + NumberGifts.ToString()) == 1) {
            Destroy(Trigger);
            Destroy(gameObject);
        }
        // Destroy only takes effect at the end of the frame, so these lookups still run for a gift
        // that was already collected.
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
    }

    private void FixedUpdate()
    {
        if (Run) {
            Vector3 direction = Player.position - transform.position;
            direction.Normalize();
            // Moves in fixed steps of 20 times fixedDeltaTime. Unlike the enemies, it is not
            // scaled by the time-freeze factor.
            transform.Translate(direction * 20f * Time.fixedDeltaTime, Space.World);

            if (Vector3.Distance(transform.position,Player.position) < 0.3f) {
                if (TypeGift == TypeGifts.Coins) {
                    PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + AmountGift);
                    Player.gameObject.GetComponent<PlayerController>().Coins.text = PlayerPrefs.GetInt("Coins").ToString();
                }
                else if (TypeGift == TypeGifts.Crystals) {
                    PlayerPrefs.SetInt("Crystals",PlayerPrefs.GetInt("Crystals") + AmountGift);
                    Player.gameObject.GetComponent<PlayerController>().Crystals.text = PlayerPrefs.GetInt("Crystals").ToString();
                }
                // Writes the same per-level key that Start checks, so this gift stays gone on
                // later loads.
                PlayerPrefs.SetInt(PlayerPrefs.GetInt("LevelInProcess").ToString() + NumberGifts.ToString(),1);
                SM.PlaySounds(SM.SoundReceivingGiftInGame);
                Run = false;
                Destroy(gameObject);
            }
        }
    }
}
