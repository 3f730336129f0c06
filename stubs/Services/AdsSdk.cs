// Stand-in for the mobile ads SDK: ads load at once; an interstitial shows on the screen; a
// rewarded video, once shown, pays its reward.
using System;
using UnityEngine;

namespace AdsSdk
{
    public abstract class Ad
    {
        bool loaded;
        public void Load(string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Watched();
        }
        protected abstract void Watched();
    }

    public class RewardedVideo : Ad
    {
        public event Action OnRewarded;
        protected override void Watched()
        {
            EngineHost.Show("ad rewarded video watched");
            OnRewarded?.Invoke();
        }
    }

    public class Interstitial : Ad
    {
        protected override void Watched() { EngineHost.Show("ad interstitial shown"); }
    }
}
