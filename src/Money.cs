/*
 * Handles one collectible coin. Action disables its collider, plays its destroy animation and
 * launches the fly sprite toward the UI icon. When the sprite nears the icon it calls Dob, which
 * raises the saved total, refreshes the counter and marks this coin as collected. Update later
 * checks the achievement thresholds.
 */
using SA.CrossPlatform.GameServices;
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour
{
    public int NumberCoins;
    public FlyCoinsToUIMoney FlyChislo;
    [HideInInspector]
    public Transform CoinsToUI;
    [HideInInspector]
    public Text CoinsText;
    private bool CheckBool;
    private float _timeCheckFloat;
    public void Action()
    {
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<Animator>().SetBool("Destroy", true);
        FlyChislo.gameObject.SetActive(true);
        FlyChislo.CoinsToUI = CoinsToUI;
        FlyChislo.Act = true;
    }
    public void Dob()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
        CoinsText.text = PlayerPrefs.GetInt("Coins").ToString();
        // The key is the level number, then "Collected", then NumberCoins, so level 3 coin 5 gives
        // 3Collected5. HideNeedMoney looks keys up by child index, so NumberCoins must equal that
        // index.
        PlayerPrefs.SetInt(PlayerPrefs.GetInt("LevelInProcess") + "Collected" + NumberCoins.ToString(), 1);
        // Each Dob restarts the three-second wait, so rapid pickups lead to a single check.
        _timeCheckFloat = 3;
        CheckBool = true;
    }
    private void Update()
    {
        if(CheckBool)
        {
            // Unscaled time keeps the countdown running even while Time.timeScale is 0.
            _timeCheckFloat -= Time.unscaledDeltaTime;
            if(_timeCheckFloat <= 0)
            {
                CheckBool = false;
                // Only one unlock is tried per check: at 600 coins with neither unlocked, 500
                // waits for the next pickup.
                if(PlayerPrefs.GetInt("Coins") >= 250 && PlayerPrefs.GetInt("AcceptAchievement250") != 1)
                {
                    if (UM_GameService.SignInClient.PlayerInfo.State == UM_PlayerState.SignedIn)
                    {
                        string aId = "ACHIEVEMENT_ID_250";
                        UM_GameService.AchievementsClient.Unlock(aId, result =>
                        {
                            if (result.IsSucceeded)
                            {
                                PlayerPrefs.SetInt("AcceptAchievement250", 1);
                            }
                        });
                    }
                }
                else if (PlayerPrefs.GetInt("Coins") >= 500 && PlayerPrefs.GetInt("AcceptAchievement500") != 1)
                {
                    if (UM_GameService.SignInClient.PlayerInfo.State == UM_PlayerState.SignedIn)
                    {
                        string aId = "ACHIEVEMENT_ID_500";
                        UM_GameService.AchievementsClient.Unlock(aId, result =>
                        {
                            if (result.IsSucceeded)
                            {
                                PlayerPrefs.SetInt("AcceptAchievement500", 1);
                            }
                        });
                    }
                }
            }
        }
    }
}
