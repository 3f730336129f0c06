// Stand-in for the cross-platform game services plug-in (sign-in, achievements, leaderboards).
// Sign-in succeeds for a local player; achievements and scores are refused until then, and
// afterwards recorded here (the best score per board). ShowUI puts the records on the screen.
using System;
using System.Collections.Generic;
using SA.Foundation.Templates;
using UnityEngine;

namespace SA.Foundation.Templates
{
    public class SA_Result
    {
        public SA_Result(bool succeeded) { IsSucceeded = succeeded; }
        public bool IsSucceeded { get; private set; }
    }
}

namespace SA.CrossPlatform.GameServices
{
    public enum UM_PlayerState { SignedOut, SignedIn }

    public class UM_PlayerInfo
    {
        public UM_PlayerState State { get; internal set; }
    }

    public class UM_SignInClient
    {
        public UM_PlayerInfo PlayerInfo { get; } = new UM_PlayerInfo();
        public void SingIn(Action<SA_Result> callback)
        {
            PlayerInfo.State = UM_PlayerState.SignedIn;
            EngineHost.Show("services signed in as the local player");
            callback(new SA_Result(true));
        }
    }

    public class UM_AchievementsClient
    {
        internal readonly List<string> Unlocked = new List<string>();
        public void Unlock(string achievementId, Action<SA_Result> callback)
        {
            bool ok = UM_GameService.SignedIn;
            if (ok && !Unlocked.Contains(achievementId)) Unlocked.Add(achievementId);
            callback(new SA_Result(ok));
        }
        public void ShowUI()
        {
            EngineHost.Show("achievements: " + (Unlocked.Count == 0 ? "none" : string.Join(", ", Unlocked)));
        }
    }

    public interface UM_iLeaderboardsClient
    {
        void SubmitScore(string leaderboardId, long score, int context, Action<SA_Result> callback);
        void ShowUI(string leaderboardId, Action<SA_Result> callback);
    }

    class UM_LeaderboardsClient : UM_iLeaderboardsClient
    {
        internal readonly Dictionary<string, long> Best = new Dictionary<string, long>();
        public void SubmitScore(string leaderboardId, long score, int context, Action<SA_Result> callback)
        {
            bool ok = UM_GameService.SignedIn;
            if (ok && (!Best.TryGetValue(leaderboardId, out long old) || score > old)) Best[leaderboardId] = score;
            callback(new SA_Result(ok));
        }
        public void ShowUI(string leaderboardId, Action<SA_Result> callback)
        {
            bool ok = UM_GameService.SignedIn;
            if (ok) EngineHost.Show("leaderboard " + leaderboardId + ": " + (Best.TryGetValue(leaderboardId, out long s) ? s.ToString() : "no score"));
            callback(new SA_Result(ok));
        }
    }

    public static class UM_GameService
    {
        public static UM_SignInClient SignInClient { get; private set; }
        public static UM_AchievementsClient AchievementsClient { get; private set; }
        public static UM_iLeaderboardsClient LeaderboardsClient { get; private set; }
        internal static bool SignedIn { get { return SignInClient.PlayerInfo.State == UM_PlayerState.SignedIn; } }
        internal static Dictionary<string, long> Scores { get { return ((UM_LeaderboardsClient)LeaderboardsClient).Best; } }

        static UM_GameService() { Reset(); }
        internal static void Reset()
        {
            SignInClient = new UM_SignInClient();
            AchievementsClient = new UM_AchievementsClient();
            LeaderboardsClient = new UM_LeaderboardsClient();
        }
    }
}
