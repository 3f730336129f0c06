/*
 * Resets ReloadLevel to -1 on each Awake; the defaults below are written only while FirstStart is
 * not 1, and setting it to 1 stops them being rewritten.
 */
using UnityEngine;

public class FirstStart : MonoBehaviour
{
    private void Awake()
    {
        PlayerPrefs.SetInt("ReloadLevel", -1);
        if (PlayerPrefs.GetInt("FirstStart") != 1)
        {
            PlayerPrefs.SetInt("NumberUsedPlayer", 0);
            PlayerPrefs.SetFloat("VolumeMusic", 1); // громкость музыки
            PlayerPrefs.SetFloat("VolumeSounds", 1); // громкость звуков
            PlayerPrefs.SetInt("FirstStart", 1);
            PlayerPrefs.SetInt("FinishedLevel0", 1); // пройден уровень
            PlayerPrefs.SetInt("NumberLanguage", 0); // Язык игры
        }
    }
}
