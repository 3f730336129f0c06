using AdsSdk;
using UnityEngine;

/// <summary>
/// Реклама: видео за награду (бесплатный повтор уровня) и межстраничная реклама, ищется по тегу "Ads"
/// </summary>
public class Ads : MonoBehaviour
{
    public string RewardedVideoID;
    public string InterstitialID;
    public ResultsGame ResultsScr; // Окно результатов, повтор для которого показывалось видео

    [HideInInspector]
    public RewardedVideo rewardBasedVideo;
    [HideInInspector]
    public Interstitial interstitialAd;

    void Start()
    {
        rewardBasedVideo = new RewardedVideo();
        rewardBasedVideo.OnRewarded += () => ResultsScr.ReloadAfterRV(); // Награда за просмотр - бесплатный повтор
        interstitialAd = new Interstitial();
        RequestRewardBasedVideo();
        RequestRegularAd();
    }

    public void RequestRewardBasedVideo()
    {
        rewardBasedVideo.Load(RewardedVideoID);
    }

    public void ShowRewardBasedVideo()
    {
        rewardBasedVideo.Show();
    }

    public void RequestRegularAd()
    {
        interstitialAd.Load(InterstitialID);
    }

    public void ShowRegularAd()
    {
        interstitialAd.Show();
    }
}
