// Stand-in for the app store's in-app purchases. It answers unpaid: a purchase fails unless a
// test's own call sets it to pay.
using System;
using UnityEngine;

namespace StoreSdk
{
    public static class Store
    {
        internal static bool Pays;

        public static void Buy(string productId, Action<bool> done)
        {
            EngineHost.Show("store " + productId + ": " + (Pays ? "paid" : "not paid"));
            done(Pays);
        }
    }
}
