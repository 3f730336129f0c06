/*
 * Grants a daily crystal reward. Check keeps the time of the last grant in PlayerPrefs. On the
 * first run, or once 24 hours have passed, it darkens the screen and schedules UsedGift one second
 * later. UsedGift saves 3 crystals, or 6 when NoAds is 1, then chains timed calls: the salute at
 * 1.5 s, the counter refresh at 2.85 s, hiding the gift and reopening the screen at 3.5 s, and
 * hiding the overlay one second after that.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Gift : MonoBehaviour
{
    public Animator AnimationGift;
    public Animator Zatemnitel;

    public Text CrystalMenuText;
    public Text CrystalInGameText;

    public GameObject Salute;

    private SoundManager SM; 
    public GameObject MessegeForTutorial;

    public Image ImgNagr;
    public Sprite Spr3;
    public Sprite Spr6;

    void Start()
    {
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
    }

    public void Check() 
    {
        // GetInt returns 0 for a missing key, so a fresh install counts as never having claimed.
        if (PlayerPrefs.GetInt("StartGift") != 1) {
            Invoke("UsedGift",1);
            Zatemnitel.gameObject.SetActive(true);
            Zatemnitel.Play("Closed");
            PlayerPrefs.SetInt("StartGift",1);
            // The claim time is stored as six separate ints, which the else branch rebuilds into a
            // DateTime.
            PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
        }
        else {
            DateTime oldDate = new DateTime(PlayerPrefs.GetInt("Year"),PlayerPrefs.GetInt("Month"),PlayerPrefs.GetInt("Day"),PlayerPrefs.GetInt("Hour"),PlayerPrefs.GetInt("Minute"),PlayerPrefs.GetInt("Second"));
            TimeSpan Time = DateTime.Now - oldDate;
            // If the last claim was yesterday at 10:00 and it is now 09:59, the span is about
            // 23.98 hours and no gift is given.
            if (Time.TotalHours >= 24) {
                Invoke("UsedGift",1);
                Zatemnitel.gameObject.SetActive(true);
                Zatemnitel.Play("Closed");
                PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
                PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
                PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
                PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
                PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
                PlayerPrefs.SetInt("Second", System.DateTime.Now.Second);
            }
        }
    }

    private void UsedGift()
    {
        SM.PlaySounds(SM.SoundForGift);
        AnimationGift.gameObject.SetActive(true);
        Invoke("DeactAnim",3.5f);
        Invoke("SaluteVoid",1.5f);
        AnimationGift.Play("Play");
        // A NoAds value of 1 doubles the reward and switches the reward image to match.
        if (PlayerPrefs.GetInt("NoAds") != 1) {
            PlayerPrefs.SetInt("Crystals",PlayerPrefs.GetInt("Crystals") + 3);
            ImgNagr.sprite = Spr3;
        }
        else {
            PlayerPrefs.SetInt("Crystals",PlayerPrefs.GetInt("Crystals") + 6);
            ImgNagr.sprite = Spr6;
        }
        // Both counter texts are read back from PlayerPrefs here, after the new total was saved
        // above.
        Invoke("Upd",2.85f);
    }

    private void SaluteVoid()
    {
        Salute.SetActive(true);
        Invoke("DeactSalute",3f);
        // The tutorial message shows only while FirstOpenedWindow is not 1.
        if (PlayerPrefs.GetInt("FirstOpenedWindow") != 1) {
            MessegeForTutorial.SetActive(true);
        }

    }
    private void DeactSalute()
    {
        Salute.SetActive(false);
    }

    private void DeactAnim() 
    {
        AnimationGift.gameObject.SetActive(false);
        Zatemnitel.Play("Open");
        Invoke("DeactZat", 1f);
    }

    private void Upd() 
    {
        CrystalMenuText.text = PlayerPrefs.GetInt("Crystals").ToString();
        CrystalInGameText.text = PlayerPrefs.GetInt("Crystals").ToString();
    }
    private void DeactZat() 
    {
        Zatemnitel.gameObject.SetActive(false);
    }
}
