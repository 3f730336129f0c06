// Stand-in for the mobile ads SDK: ads load at once; an interstitial shows on the screen; a
// rewarded video, once shown, pays its reward.
using System;
using UnityEngine;

namespace AdsSdk
{
    public class RewardedVideo
    {
        bool loaded;
        public event Action OnRewarded;
        public void Load(string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            EngineHost.Show("ad rewarded video watched");
            OnRewarded?.Invoke();
        }
    }

    public class Interstitial
    {
        bool loaded;
        public void Load(string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            EngineHost.Show("ad interstitial shown");
        }
    }
}
