/*
 * Checks the menu, shop, tutorial, pause and exit flows. Each test launches the game with chosen
 * prefs, taps commands by object and method name, and reads UI text, animator states and saved
 * prefs. Launch resets the engine and prefs each time, so every test builds its own saved state.
 * Several tests check that a tap made while a window is moving does nothing, so they wait 0.5 to
 * 0.6 s before the next tap.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void Job1_LaunchWritesDefaultsOnceOpensSettingsFirstThenTheMenuWithTheSavedCounts()
    {
        // A launch with no prefs is a first start: defaults are written, and the settings window
        // opens first.
        Launch();
        Assert.Equal(1, Int("FirstStart"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("VolumeMusic"));
        // FinishedLevel0 is 1, so level 1 meets the same previous-level-finished rule that later
        // levels need.
        Assert.Equal(1, Int("FinishedLevel0"));
        // ReloadLevel -1 means no reload is pending, and every launch resets it, as the 4 below
        // shows.
        Assert.Equal(-1, Int("ReloadLevel"));
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(Shown("SettingsWindow"));

        // A later launch keeps the settings and opens the main menu with the saved counts.
        Launch(("FirstStart", 1), ("VolumeMusic", 0.3f), ("NumberLanguage", 2), ("FirstOpenedWindow", 1), ("ReloadLevel", 4), ("Coins", 7), ("Crystals", 5));
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(2, Int("NumberLanguage"));
        Assert.Equal(-1, Int("ReloadLevel"));
        Assert.False(Shown("SettingsWindow"));
        Assert.True(Anim("MainMenu", "Open"));
        Assert.Equal("7", Text("CoinsInMenu"));
        Assert.Equal("5", Text("CrystalsInMenu"));
    }

    [Fact]
    public void Job2_LevelSelectionPagesThreeWindowsAndOpensLevelsByTrianglesAndFinish()
    {
        Launch(("FirstOpenedWindow", 1), ("Level1", 3), ("FinishedLevel1", 1), ("Level2", 1));
        Tap("Canvas.MenuToSelectedLevel");
        Assert.Equal("1/3", Text("LevelWindowNumber"));
        // The triangles shown are the sum of Level1 and Level2: 3 + 1 = 4.
        Assert.Equal("4", Text("TrianglesInMenu"));
        // Level 2 is open because level 1 is finished.
        Assert.True(Get<UnityEngine.UI.Button>("LevelButton2").enabled);
        // Level 3 needs 4 triangles and level 2 finished: the triangles suffice, the finish not.
        Assert.False(Get<UnityEngine.UI.Button>("LevelButton3").enabled);
        Assert.Equal("F", Text("LevelButton3Hint"));
        Assert.Equal("2", Text("LevelButton4Hint"));
        Run(0.6f);
        // Three Next taps from page 1 stop at 3/3, so paging does not go past the last window.
        for (int i = 0; i < 3; i++) { Tap("Canvas.NextWindowLevels"); Run(0.6f); }
        Assert.Equal("3/3", Text("LevelWindowNumber"));
        Tap("Canvas.BackWindowLevels");
        Assert.Equal("2/3", Text("LevelWindowNumber"));
        // A second tap while the window moves does nothing.
        Tap("Canvas.BackWindowLevels");
        Assert.Equal("2/3", Text("LevelWindowNumber"));
        Run(0.6f);
        Tap("Canvas.SelectedLevelToMenu");
        Run(0.6f);
        Assert.False(Shown("LevelSelection"));
    }

    [Fact]
    public void Job3_APaidLevelTakesThreeCrystalsLoadsTheLevelAndHandsOverAfterTheRunUp()
    {
        Launch(("FirstOpenedWindow", 1), ("TutorialForInGame", 1), ("Crystals", 5));
        // Level 3 costs three crystals: 5 - 3 = 2, shown at once on the menu counter.
        Tap("Canvas.PlaySelectedGame", "3");
        Assert.Equal(2, Int("Crystals"));
        Assert.Equal("2", Text("CrystalsInMenu"));
        Assert.Equal("01:30", Text("Timer"));
        // LevelInProcess holds the running level, and the level prefab is instantiated as
        // Level(Clone).
        Assert.Equal(3, Int("LevelInProcess"));
        Assert.NotNull(Obj("Level(Clone)"));
        // The PlayerController stays disabled through the 6 s run-up.
        Assert.False(Player.enabled);
        Run(6f);
        Assert.True(Player.enabled);
        Assert.True(Shown("LeftButton"));
        // AmountPlayingInLevel3 counts the starts of level 3.
        Assert.Equal(1, Int("AmountPlayingInLevel3"));
        Assert.True(PlayerAt.y > 5f);
    }

    [Fact]
    public void Job3_TooFewCrystalsOpenTheNoCrystalsWindowWhoseYesLeadsToTheCrystalShop()
    {
        Launch(("FirstOpenedWindow", 1), ("Crystals", 2));
        // Two crystals cannot pay for level 3, so nothing is spent and no level is made.
        Tap("Canvas.PlaySelectedGame", "3");
        Assert.True(Shown("WindowNoCrystal"));
        Assert.Equal(2, Int("Crystals"));
        Assert.Null(Obj("Level(Clone)"));
        Tap("Canvas.ClosedWindowCrystalVoid", "No");
        Run(1f);
        Assert.False(Shown("WindowNoCrystal"));

        Tap("Canvas.PlaySelectedGame", "4");
        // Yes leads to the shop with its crystal panel open.
        Tap("Canvas.ClosedWindowCrystalVoid", "Yes");
        Run(2f);
        Assert.True(Get<Menu>("Canvas").VisibledCrystals);
        Assert.True(Anim("Shop", "OpenCrystals"));
    }

    [Fact]
    public void Job4_SettingsStepLanguagesWithWrapAndKeepBothVolumeSlidersEqual()
    {
        Launch(("FirstOpenedWindow", 1));
        Tap("Canvas.MenuToSettings");
        Run(0.6f);
        Assert.True(Shown("SettingsWindow"));
        // ChangeLang with true steps the language index up from 0 to 1 and swaps the play text and
        // its font.
        Tap("Settings.ChangeLang", "true");
        Assert.Equal(1, Int("NumberLanguage"));
        Assert.Equal("ИГРАТЬ", Text("PlayText"));
        Assert.Equal("FontRussian", Get<UnityEngine.UI.Text>("PlayText").font.name);
        Run(0.5f);
        Tap("Settings.ChangeLang", "false");
        Run(0.5f);
        // Stepping down from 1 reaches 0, then wraps to 3.
        Tap("Settings.ChangeLang", "false");
        Assert.Equal(3, Int("NumberLanguage"));
        Assert.Equal("SPIELEN", Text("PlayText"));

        // Moving a music slider saves VolumeMusic, sets MusicSource and moves the other music
        // slider to the same value. The sound slider does the same with VolumeSounds.
        Tap("MusicSlider.value", "0.4");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(0.4f, Get<UnityEngine.UI.Slider>("MusicSliderInGame").value);
        Assert.Equal(0.4f, Get<AudioSource>("MusicSource").volume);
        Tap("SoundSlider.value", "0.2");
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("VolumeSounds"));
        Assert.Equal(0.2f, Get<AudioSource>("SoundSource1").volume);
        Assert.Equal(0.2f, Get<UnityEngine.UI.Slider>("SoundSliderInGame").value);

        Tap("Canvas.ExitSettings");
        Run(0.6f);
        Assert.False(Shown("SettingsWindow"));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void Job4_AVolumeDraggedOnThePauseWindowIsSavedAndApplied()
    {
        StartLevel(1);
        Tap("Canvas.Pause", "true");
        Assert.True(Shown("MusicSliderInGame"));
        // The pause-window slider feeds back to the menu slider in the same way.
        Tap("MusicSliderInGame.value", "0.6");
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("VolumeMusic"));
        Assert.Equal(0.6f, Get<UnityEngine.UI.Slider>("MusicSlider").value);
        Assert.Equal(0.6f, Get<AudioSource>("MusicSource").volume);
    }
}

public class ShopTests
{
    [Fact]
    public void Job5_ShopPanelsOpenOneAtATimeAndTheFirstCloseIsSaved()
    {
        // FirstOpenedWindow is left unset, so the first shop entry plays FirstEnterInShop.
        Launch(("ShowTutorial", 1), ("StartGift", 1), ("Year", 2999), ("Month", 1), ("Day", 1));
        Tap("Canvas.OpenOnlyShop");
        Assert.True(Anim("ShopPanel", "FirstEnterInShop"));
        Tap("Canvas.OpenCrystals");
        Assert.True(Anim("Shop", "OpenCrystals"));
        // Input is blocked while the panel moves.
        Tap("Canvas.OpenMoney");
        Assert.False(Get<Menu>("Canvas").VisibledMoney);
        Run(0.3f);
        // After 0.3 s the tap is taken: the crystal panel closes first, and the money panel opens
        // half a second later.
        Tap("Canvas.OpenMoney");
        Assert.True(Anim("Shop", "ClosedCrystals"));
        Run(0.5f);
        Assert.True(Anim("Shop", "OpenMoney"));
        Assert.False(Get<Menu>("Canvas").VisibledCrystals);
        Assert.True(Get<Menu>("Canvas").VisibledMoney);
        // Tapping the shop button again closes the panel, clears VisibledMoney and saves
        // FirstOpenedWindow, so the next entry plays Open.
        Tap("Canvas.OpenOnlyShop");
        Run(0.6f);
        Assert.True(Anim("ShopPanel", "Closed"));
        Assert.False(Get<Menu>("Canvas").VisibledMoney);
        Assert.Equal(1, Int("FirstOpenedWindow"));
        Tap("Canvas.OpenOnlyShop");
        Assert.True(Anim("ShopPanel", "Open"));
    }

    [Fact]
    public void Job6_TheDailyGiftComesFirstThenOnlyAfterADay()
    {
        Launch(("FirstOpenedWindow", 1));
        Tap("Canvas.OpenOnlyShop");
        // The first shop entry gives three crystals within 4 s, shown on both counters.
        Run(4f);
        Assert.Equal(3, Int("Crystals"));
        Assert.Equal("3", Text("CrystalsInMenu"));
        Assert.Equal("3", Text("CrystalsInGame"));
        // Closing and reopening on the same day gives nothing more.
        Tap("Canvas.OpenOnlyShop");
        Run(1f);
        Tap("Canvas.OpenOnlyShop");
        Run(4f);
        Assert.Equal(3, Int("Crystals"));

        // Saved a day ago, with NoAds bought: six crystals.
        System.DateTime old = System.DateTime.Now.AddHours(-24.1);
        // The saved time is 24.1 hours back, just over a day. With NoAds the gift is six crystals,
        // so 1 + 6 = 7.
        Launch(("FirstOpenedWindow", 1), ("StartGift", 1), ("NoAds", 1), ("Crystals", 1), ("Year", old.Year), ("Month", old.Month), ("Day", old.Day), ("Hour", old.Hour), ("Minute", old.Minute), ("Second", old.Second));
        Tap("Canvas.OpenOnlyShop");
        Run(4f);
        Assert.Equal(7, Int("Crystals"));
        // Taking the gift saves today's date.
        Assert.Equal(System.DateTime.Now.Day, Int("Day"));
    }

    static void OpenSkins(params (string key, object value)[] prefs)
    {
        // The fixed prefs follow the caller's in the list, so Launch sets them last and they win
        // on a shared key.
        var all = new System.Collections.Generic.List<(string, object)>(prefs) { ("FirstOpenedWindow", 1), ("StartGift", 1), ("Year", 2999), ("Month", 1), ("Day", 1) };
        Launch(all.ToArray());
        Tap("Canvas.OpenOnlyShop");
        Run(0.5f);
        Tap("Canvas.OpenSkin");
        Run(0.5f);
    }

    [Fact]
    public void Job7_SkinOneIsBoughtWithCoinsAndEquippedAndTheShortBuyerIsSentToTheCoinShop()
    {
        OpenSkins(("Coins", 150));
        Assert.True(Shown("SkinWindow"));
        // Selecting skin 1 opens the buy dialog and sets NoAction until the dialog closes.
        Tap("SkinWindow.SelectedSkinVoid", "1");
        Assert.True(Anim("SkinWindow", "BuyOpen"));
        Assert.True(Get<Menu>("Canvas").NoAction);
        Tap("SkinWindow.OtvetVoid", "Yes");
        // Skin 1 costs 100 coins: 150 - 100 = 50. It is marked bought and equipped at once.
        Assert.Equal(50, Int("Coins"));
        Assert.Equal(1, Int("BuyTwoSkin"));
        Assert.Equal(1, Int("NumberUsedPlayer"));
        Assert.Equal("Skin1", Get<SpriteRenderer>("Player").sprite.name);
        Assert.True(Get<UnityEngine.UI.Image>("SkinModel1").enabled);
        Assert.False(Shown("ButtonBuySkinMoney"));
        Run(0.6f);
        Assert.False(Get<Menu>("Canvas").NoAction);
        Tap("SkinWindow.SelectedSkinVoid", "0");
        // Skin 0 can be selected again without buying.
        Assert.Equal(0, Int("NumberUsedPlayer"));

        OpenSkins(("Coins", 40));
        Tap("SkinWindow.SelectedSkinVoid", "1");
        Tap("SkinWindow.OtvetVoid", "Yes");
        Run(0.6f);
        // With 40 coins nothing is spent, and WindowNoMoney opens.
        Assert.Equal(40, Int("Coins"));
        Assert.Equal(0, Int("BuyTwoSkin"));
        Assert.True(Shown("WindowNoMoney"));
        Tap("SkinWindow.SelectedSkinVoid", "1");
        Tap("SkinWindow.OtvetVoid", "No");
        Assert.True(Anim("SkinWindow", "BuyClosed"));
    }

    [Fact]
    public void Job7_SkinTwoGoesThroughTheStoreWhichAnswersUnpaid()
    {
        OpenSkins();
        Tap("SkinWindow.SelectedSkinVoid", "2");
        Tap("SkinWindow.OtvetVoid", "Yes");
        // The store stub does not pay unless told to, so skin 2 is neither bought nor equipped,
        // and the dialog closes and releases NoAction.
        Assert.Equal(0, Int("BuyThreeSkin"));
        Assert.Equal(0, Int("NumberUsedPlayer"));
        Assert.True(Anim("SkinWindow", "BuyClosed"));
        Assert.False(Get<Menu>("Canvas").NoAction);

        // With Pays set, the stub answers paid, and skin 2 is bought and equipped.
        StoreSdk.Store.Pays = true;
        Tap("SkinWindow.SelectedSkinVoid", "2");
        Tap("SkinWindow.OtvetVoid", "Yes");
        Assert.Equal(1, Int("BuyThreeSkin"));
        Assert.Equal(2, Int("NumberUsedPlayer"));
    }
}

public class TutorialPauseExitTests
{
    [Fact]
    public void Job8_TheMenuHandPointsToTheShopOnceAndClosesOnTap()
    {
        // A first launch opens settings, and leaving them shows the hand pointing to the shop and
        // saves ShowTutorial.
        Launch();
        Tap("Canvas.ExitSettings");
        Assert.True(Shown("HandToShop"));
        Assert.Equal(1, Int("ShowTutorial"));
        Tap("Canvas.ClosedTutorial");
        Assert.True(Anim("TutorialInShop", "Closed"));
        Run(0.6f);
        Assert.False(Shown("TutorialInShop"));
    }

    [Fact]
    public void Job8_InGameTutorialsStopTimeUntilTheButtonAndAreDoneAfterTheTurn()
    {
        Launch(("FirstOpenedWindow", 1));
        Tap("Canvas.PlaySelectedGame", "1");
        // With TutorialForInGame unset, the level stops time for its tutorial. RunUntil waits up
        // to its default 30 s.
        RunUntil(() => Time.timeScale == 0f);
        Assert.True(Shown("Tutorial"));
        Assert.False(Shown("LeftButton"));
        // The controls and the hand appear 3.1 s later, while time is still stopped.
        Run(3.1f);
        Assert.True(Shown("LeftButton"));
        Assert.True(Shown("HandLeft"));
        // A wall button tap restarts time.
        Tap("Player.RightButton");
        Assert.Equal(1f, Time.timeScale);
        Tap("Player.OkonchaniePovorota");
        // At (0, 40) the anchor turn stops time again for the turn tutorial.
        Place(0, 40);
        RunUntil(() => Time.timeScale == 0f);
        Assert.True(Anim("Tutorial", "TutorForTurn"));
        Assert.False(Shown("HandTurn"));
        Run(3.1f);
        Assert.True(Anim("TurnButton", "Dob"));
        Assert.True(Shown("HandTurn"));
        // The turn tap restarts time, closes the hand and saves TutorialForInGame.
        Tap("Player.PointOporaPovorot");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Anim("HandTurn", "Closed"));
        Assert.Equal(1, Int("TutorialForInGame"));
    }

    [Fact]
    public void Job9_PauseStopsTimeAndSoundsAndResumesOneSecondAfterClosing()
    {
        StartLevel(1);
        Tap("Canvas.Pause", "true");
        // Pause stops time and silences the motor through its pitch.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, Get<AudioSource>("MotorSource").pitch);
        Assert.True(Shown("PauseWindow"));
        float y = PlayerAt.y;
        Run(1f);
        // The cube does not move while paused.
        Assert.Equal(y, PlayerAt.y);
        Tap("Canvas.Pause", "false");
        Run(0.5f);
        // Time is still stopped half a second after closing and runs again by 1.1 s.
        Assert.Equal(0f, Time.timeScale);
        Run(0.6f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, Get<AudioSource>("MotorSource").pitch);
        Assert.False(Shown("PauseWindow"));
    }

    [Fact]
    public void Job10_ExitQuitsAndRestartReloadsTheFirstSceneWithTimeRunning()
    {
        StartLevel(1);
        Tap("Canvas.Pause", "true");
        // RestartVoid puts time back to 1 and loads scene index 0, which moves on to the Game
        // scene within 2 s.
        Tap("Restart.RestartVoid");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Run(2f);
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Tap("Canvas.ExitGames");
        // ExitGames asks the engine host to quit.
        Assert.True(EngineHost.QuitRequested);
    }
}
