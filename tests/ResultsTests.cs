/*
 * Checks what follows the end of a level: the triangle rating and crystal reward, retry,
 * next-level and menu exits with their crystal costs, interstitial and rewarded ads, the titles,
 * the music history, and sign-in with scores. Each test starts a level through StartLevel, drives
 * to the results with Finish, and then taps Results commands. It reads prefs and the stub service
 * records, such as AnalyticsSdk.EventLog and UM_GameService.
 */
using System.Linq;
using SA.CrossPlatform.GameServices;
using UnityEngine;
using Xunit;
using static Game;

public class RatingTests
{
    [Fact]
    public void Job21_AllCoinsGiveThreeTrianglesACrystalTheFinishAndTheNextLevelButton()
    {
        // Three triangles on a first finish add one crystal: 2 + 1 = 3.
        StartLevel(1, ("Crystals", 2));
        RunUntil(() => Int("Coins") >= 3, 4f);
        Finish();
        Assert.Equal("CLEAR", Text("ResultText"));
        Assert.Equal(3, Int("Level1"));
        Assert.Equal(1, Int("FinishedLevel1"));
        Assert.Equal(3, Int("Crystals"));
        Assert.Equal("3", Text("CrystalsInMenu"));
        Assert.True(Anim("Triangle1", "Play") && Anim("Triangle2", "Play") && Anim("Triangle3", "Play"));
        Assert.True(Shown("ButtonNextLevel"));
        // Analytics logs the time spent in the level and the number of tries needed for three
        // triangles.
        Assert.Contains(AnalyticsSdk.EventLog.Sent, e => e.StartsWith("time_in_level level=1 seconds="));
        Assert.Contains("tries_for_three_triangles level=1 tries=1", AnalyticsSdk.EventLog.Sent);

        // A level of 45 coins, all collected, gives three triangles too
        StartLevel(1, Enumerable.Range(0, 45).Select(i => ("1Collected" + i, (object)1)).ToArray());
        // Raising AllMoneyToLevel to 45 rates the run against 45 coins, all marked collected.
        Get<ResultsGame>("Results").AllMoneyToLevel = 45;
        Finish();
        Assert.Equal(3, Int("Level1"));
    }

    [Fact]
    public void Job21_FewerCoinsGiveFewerTrianglesNeverLoweringASavedRatingAndNoLateCrystal()
    {
        // Two of three coins: two triangles, just enough for level 2.
        StartLevel(1, ("1Collected0", 1), ("1Collected1", 1));
        Finish();
        Assert.Equal(2, Int("Level1"));
        // Two triangles earn no crystal.
        Assert.Equal(0, Int("Crystals"));
        Assert.True(Anim("Triangle1", "Play") && Anim("Triangle2", "Play"));
        Assert.True(Shown("ButtonNextLevel"));

        // One coin: one triangle, not enough for level 3.
        StartLevel(2, ("2Collected0", 1));
        // The result of one triangle below shows that no further coin is collected after this
        // Place, beyond the one marked in prefs.
        Place(0, 21);
        Finish();
        Assert.Equal(1, Int("Level2"));
        // One triangle is short of what level 3 needs, so there is no next-level button.
        Assert.False(Shown("ButtonNextLevel"));

        // A weaker replay keeps three; all coins after a first result bring no crystal.
        StartLevel(1, ("Level1", 3), ("1FirstFinish", 1), ("1Collected0", 1));
        Place(0, 21);
        Finish();
        // The saved rating does not go down: 3 stays.
        Assert.Equal(3, Int("Level1"));
        StartLevel(1, ("Level1", 1), ("1FirstFinish", 1), ("1Collected0", 1), ("1Collected1", 1), ("1Collected2", 1));
        Finish();
        Assert.Equal(3, Int("Level1"));
        // 1FirstFinish marks an earlier result, so three triangles now give no crystal.
        Assert.Equal(0, Int("Crystals"));
    }

    [Fact]
    public void Job21_TheTwelveLevelAchievementComesWithAWinWhenSignedIn()
    {
        // Three crystals pay for level 12. StartLevel's 8 s outlast the sign-in delay seen in
        // Job26, so the win reports the achievement.
        StartLevel(12, ("Crystals", 3));
        Finish();
        Assert.Contains("ACHIEVEMENT_ID_12_LEVELS", UM_GameService.AchievementsClient.Unlocked);
        Assert.Equal(1, Int("AcceptAchievement12Levelss"));
    }
}

public class RetryTests
{
    [Fact]
    public void Job22_AFreeRetryOfLevelOneReloadsStraightIntoTheLevel()
    {
        StartLevel(1);
        Finish();
        // A retry of level 1 is free. It raises NumberShowADS and reloads straight into the level.
        Tap("Results.ReloadLevelGame", "0");
        Assert.Equal(1, Int("NumberShowADS"));
        Run(1f);
        Assert.Equal(1, Int("ReloadLevel"));
        Assert.False(Shown("Results"));
        Assert.NotNull(Obj("Level(Clone)"));
        Run(6f);
        Assert.True(Game.Player.enabled);
        Assert.Equal(0, Int("Crystals"));
    }

    [Fact]
    public void Job22_APaidRetryTakesOneCrystalOnceAndTheNextLevelThreeAndShortOpensTheWindow()
    {
        StartLevel(3, ("Crystals", 5), ("Level1", 3), ("Level2", 3), ("FinishedLevel1", 1), ("FinishedLevel2", 1));
        Finish();
        Tap("Results.ReloadLevelGame", "0");
        Tap("Results.ReloadLevelGame", "0");
        // Level 3 takes 3 of the 5 crystals, and the retry takes one more: 5 - 3 - 1 = 1. The
        // second tap charges nothing.
        Assert.Equal(1, Int("Crystals"));
        Run(2.5f);
        Assert.Equal(3, Int("ReloadLevel"));
        // Starting the retried level charges nothing beyond that one crystal.
        Assert.Equal(1, Int("Crystals"));
        Assert.NotNull(Obj("Level(Clone)"));
        // The free start covers only the retried level: back in the menu, level 4 is paid again
        Run(6f);
        Finish();
        Tap("Results.ExitToMenu");
        Run(2f);
        Tap("Canvas.MenuToSelectedLevel");
        Run(1f);
        Tap("Canvas.PlaySelectedGame", "4");
        Assert.True(Shown("WindowNoCrystal"));
        Assert.Equal(1, Int("Crystals"));
        Assert.Null(Obj("Level(Clone)"));

        StartLevel(3, ("Crystals", 6));
        Finish();
        // The next level, argument 1, costs three: 6 - 3 - 3 = 0.
        Tap("Results.ReloadLevelGame", "1");
        Assert.Equal(0, Int("Crystals"));
        Run(2.5f);
        Assert.Equal(4, Int("LevelInProcess"));
        Assert.Equal(0, Int("Crystals"));

        StartLevel(3, ("Crystals", 3));
        Finish();
        Tap("Results.ReloadLevelGame", "0");
        // With 3 - 3 = 0 crystals a retry cannot be paid: the window shows, the results stay, and
        // no reload is pending.
        Assert.True(Shown("NoCrystalsWindow"));
        Run(3f);
        Assert.True(Shown("Results"));
        Assert.Equal(-1, Int("ReloadLevel"));

        // Too few crystals for the next level, then a retry: it stays on this level
        StartLevel(3, ("Crystals", 4));
        Finish();
        Tap("Results.ReloadLevelGame", "1");
        // 4 - 3 = 1 crystal is too few for the next level. After the window is closed, the retry
        // spends that crystal with the minus-one animation.
        Assert.True(Shown("NoCrystalsWindow"));
        Tap("NoCrystalsWindow.SetActive", "false");
        Tap("Results.ReloadLevelGame", "0");
        Assert.True(Anim("AnimMinus1", "Play"));
        Run(2.5f);
        Assert.Equal(3, Int("LevelInProcess"));
        Assert.Equal(0, Int("Crystals"));
    }

    [Fact]
    public void Job22_EveryThirdReloadShowsAnInterstitialUnlessNoAds()
    {
        StartLevel(1, ("NumberShowADS", 3));
        Finish();
        var screen = new System.IO.StringWriter();
        EngineHost.Output = screen;
        // With NumberShowADS at 3, the retry shows an interstitial, printed to EngineHost.Output,
        // and resets the count to 0.
        Tap("Results.ReloadLevelGame", "0");
        EngineHost.Output = null;
        Assert.Contains("ad interstitial shown", screen.ToString());
        Assert.Equal(0, Int("NumberShowADS"));

        StartLevel(1, ("NumberShowADS", 3), ("NoAds", 1));
        Finish();
        Tap("Results.ReloadLevelGame", "0");
        // With NoAds the count only goes up, from 3 to 4.
        Assert.Equal(4, Int("NumberShowADS"));
    }

    [Fact]
    public void Job23_ARewardedVideoPaysAFreeRetryAndWithoutOneAsksForTheNetwork()
    {
        StartLevel(3, ("Crystals", 3));
        Finish();
        // A rewarded retry sets Menu.NoOtnimCrystals and reloads level 3 without taking a crystal,
        // so the 0 left after 3 - 3 stays 0.
        Tap("Results.ReloadUsedRewardVideo");
        Assert.True(Menu.NoOtnimCrystals);
        Run(1.5f);
        Assert.Equal(3, Int("ReloadLevel"));
        Assert.NotNull(Obj("Level(Clone)"));
        Assert.Equal(0, Int("Crystals"));

        StartLevel(3, ("Crystals", 3));
        Finish();
        // With a fresh RewardedVideo stub in Ads, the tap shows NoWiFi, the video then reports
        // loaded, and the results stay.
        Get<Ads>("Ads").rewardBasedVideo = new AdsSdk.RewardedVideo();
        Tap("Results.ReloadUsedRewardVideo");
        Assert.True(Anim("NoWiFi", "WiFiShow"));
        Assert.True(Get<Ads>("Ads").rewardBasedVideo.IsLoaded());
        Run(1.5f);
        Assert.True(Shown("Results"));
    }

    [Fact]
    public void Job24_ExitToMenuNewGameAndTitles()
    {
        StartLevel(1);
        Finish();
        Tap("Results.ExitToMenu");
        // ExitToMenu sets ReloadLevel to -1 and removes the level.
        Assert.Equal(-1, Int("ReloadLevel"));
        Run(0.5f);
        Assert.Null(Obj("Level(Clone)"));
        Assert.True(Anim("MainMenu", "Open"));

        StartLevel(1);
        Finish();
        Tap("Results.StartNewGame");
        // StartNewGame sets ReloadLevel to -2 and opens level selection on page 1.
        Assert.Equal(-2, Int("ReloadLevel"));
        Run(1.5f);
        Assert.True(Shown("LevelSelection"));
        Assert.True(Anim("LevelSelection", "Open"));
        Assert.Equal("1/3", Text("LevelWindowNumber"));
        Assert.True(Get<SoundManager>("SoundManager").ChangeMusicBool || Get<AudioSource>("MusicSource").volume > 0f);

        Tap("Titles.SetActive", "true");
        Run(5f);
        Tap("Titles.Exit");
        // At 5 s Exit is ignored. At 11 s it plays the exit and returns to the main menu, and
        // titles left alone exit by 31 s.
        Assert.False(Anim("Titles", "Exit"));
        Run(6f);
        Tap("Titles.Exit");
        Assert.True(Anim("Titles", "Exit"));
        Run(1.5f);
        Assert.True(Anim("MainMenu", "Open"));
        Tap("Titles.SetActive", "true");
        Run(31f);
        Assert.True(Anim("Titles", "Exit"));
    }
}

public class SoundAndServicesTests
{
    [Fact]
    public void Job25_MusicFadesInRandomTracksKeepsHistoryForWinAndBackAndTheMotorFades()
    {
        Launch(("FirstOpenedWindow", 1), ("ShowTutorial", 1), ("TutorialForInGame", 1));
        SoundManager sm = Get<SoundManager>("SoundManager");
        AudioSource music = Get<AudioSource>("MusicSource");
        AudioClip launchTrack = music.clip;
        Assert.Contains(launchTrack, sm.AllMusic);
        Assert.Equal(1f, music.volume);

        Tap("ButtonSound.Click");
        // A button click plays ButtonClick on one of the four sound sources.
        Assert.Contains(Enumerable.Range(1, 4), i => Get<AudioSource>("SoundSource" + i).isPlaying && Get<AudioSource>("SoundSource" + i).clip.name == "ButtonClick");

        Tap("Canvas.PlaySelectedGame", "1");
        Run(0.6f);
        AudioSource motor = Get<AudioSource>("MotorSource");
        Assert.Equal("SoundMotor0", motor.clip.name);
        // The motor track SoundMotor0 fades in: at most 0.5 after 0.6 s and full after 1.6 s.
        Assert.InRange(motor.volume, 0f, 0.5f);
        Run(1f);
        Assert.Equal(1f, motor.volume);
        Run(0.7f);
        // The music is mid-fade as the level track comes in.
        Assert.InRange(music.volume, 0.1f, 0.9f);
        Run(3f);
        AudioClip levelTrack = music.clip;
        Assert.Contains(levelTrack, sm.AllMusic);

        Finish();
        Assert.Equal("MusicWin", music.clip.name);
        Run(12f);
        // A random pick can no longer pass for a track of the history
        sm.AllMusic = new[] { AudioClip.Create("OtherTrack", 44100 * 60, 1, 44100, false) };
        // BackMusicTrack steps back through the history, newest first: the win track, then the
        // level track, then the launch track, each at full volume after 2 s.
        foreach (AudioClip back in new[] { sm.MusicWin, levelTrack, launchTrack })
        {
            Tap("SoundManager.BackMusicTrack");
            Run(2f);
            Assert.Equal(back, music.clip);
            Assert.Equal(1f, music.volume);
        }
    }

    [Fact]
    public void Job26_SignInComesAfterThreeSecondsThenTheScoreIsSentAndShown()
    {
        // Level1 3 and Level2 2 add up to the 5 triangles sent as the score.
        Launch(("FirstOpenedWindow", 1), ("Level1", 3), ("Level2", 2), ("FirstStart", 1));
        Assert.False(Auth.GoodAuth);
        // Before sign-in, a skin bought with coins records no achievement.
        Tap("Canvas.OpenOnlyShop");
        Run(0.3f);
        Tap("Canvas.OpenSkin");
        Game.Set("Coins", 200);
        Tap("SkinWindow.SelectedSkinVoid", "1");
        // Skin 1 is bought before sign-in, and no achievement is recorded for it.
        Tap("SkinWindow.OtvetVoid", "Yes");
        Assert.Equal(1, Int("BuyTwoSkin"));
        Assert.Empty(UM_GameService.AchievementsClient.Unlocked);
        Assert.Empty(UM_GameService.Scores);
        RunUntil(() => Auth.GoodAuth, 2f);
        Assert.Empty(UM_GameService.Scores);
        // Sign-in comes within 2 s, but the score is sent only later, within 3.5 s more.
        RunUntil(() => UM_GameService.Scores.Count > 0, 3.5f);
        Assert.Equal(5, UM_GameService.Scores["triangles"]);

        var screen = new System.IO.StringWriter();
        EngineHost.Output = screen;
        // The leaderboard and achievement views print to EngineHost.Output, and no achievement has
        // been recorded.
        Tap("LeaderBoards.ShowLeaderboards");
        Tap("Achievements.Show");
        EngineHost.Output = null;
        Assert.Contains("leaderboard triangles: 5", screen.ToString());
        Assert.Contains("achievements: none", screen.ToString());
    }
}
