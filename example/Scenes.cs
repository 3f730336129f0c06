// The scenes as the Unity editor holds them: scene "Start" (build index 0) and scene "Game"
// (build index 1), every public field filled as the Inspector would, and the placeholder level
// registered under AllLevels/Level(N) for N from 1 to 36. Art and sounds are blank placeholders
// named after the field that holds them.
using System.Linq;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every reference between objects is set here by direct assignment, so order inside a builder
/// matters. An object must exist before another field can copy it; for example, the menu's texts
/// are made before the gift, the results and the player copy them. Many objects end up shared by
/// several scripts.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This is both the layer given to every wall and the source of the player's raycast mask, 1
    /// &lt;&lt; 8 = 256. Changing it here keeps the two in step.
    /// </summary>
    const int WallLayer = 8;

    /// <summary>
    /// Program calls this before EngineHost.Start("Start"), so both names must be registered by
    /// then. The name "Game" must also match LoadLevelTime.NameLoadedLevel in BuildStart.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("Start", 0, BuildStart);
        EngineHost.RegisterScene("Game", 1, BuildGame);
    }

    // ---------------------------------------------------------------- helpers
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
    {
        // x and y are world coordinates, not local ones. The parent is attached first with
        // worldPositionStays false, and then the world position is overwritten. A child built with
        // the same x and y as its parent therefore sits exactly on it.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        // Deactivation comes last, after the tag and parent are set. Components the callers add
        // afterwards land on an already inactive object.
        if (!active) go.SetActive(false);
        return go;
    }
    /// <summary>
    /// These helpers always place the new object at world (0, 0, 0). Callers that need a position
    /// set it on the transform afterwards.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component { return Obj(name, parent, 0, 0, active).AddComponent<T>(); }
    static Animator Anim(string name, Transform parent, bool active = true) { return Add<Animator>(name, parent, active); }
    static Text Txt(string name, Transform parent, string text = "") { var t = Add<Text>(name, parent); t.text = text; return t; }
    static Image Img(string name, Transform parent) { return Add<Image>(name, parent); }
    static Sprite Spr(string name) { return new Sprite(name); }
    /// <summary>
    /// The length in samples is seconds times 44100, truncated. For example, 0.3 s gives 13230
    /// samples. The clip is mono at 44100 Hz, with the stream flag false.
    /// </summary>
    static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }
    static AudioSource Source(string name, Transform parent) { return Add<AudioSource>(name, parent); }
    /// <summary>
    /// The depth is always 1, and pickups and zones get a trigger by default. Walls and the player
    /// pass false so they get solid colliders.
    /// </summary>
    static BoxCollider Box(GameObject go, float w, float h, bool trigger = true)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, 1);
        box.isTrigger = trigger;
        return box;
    }

    // ---------------------------------------------------------------- scene "Start"
    static void BuildStart()
    {
        Obj("FirstStart").AddComponent<FirstStart>();
        // Waits TimeLoaded and then loads the scene named by NameLoadedLevel, which must be the
        // "Game" name registered above.
        var load = Obj("LoadLevelTime").AddComponent<LoadLevelTime>();
        load.TimeLoaded = 1f;
        load.NameLoadedLevel = "Game";

        // The tag is set through Obj when the object is created, before any component is added.
        var smGo = Obj("SoundManager", tag: "VolumeManager");
        var sm = smGo.AddComponent<SoundManager>();
        sm.AllMusic = new[] { Clip("MusicTrack1", 40), Clip("MusicTrack2", 45), Clip("MusicTrack3", 50) };
        sm.MusicWin = Clip("MusicWin", 20);
        sm.MusicLose = Clip("MusicLose", 20);
        sm.MusicButtonLevel = Clip("MusicButtonLevel", 1);
        sm.SoundMoney = Clip("SoundMoney", 0.3f);
        sm.SoundForGift = Clip("SoundForGift", 2);
        sm.SoundReceivingGiftInGame = Clip("SoundReceivingGiftInGame", 1);
        sm.AudioSourceMusic = Source("MusicSource", smGo.transform);
        sm.SoundMotorPlayer = Source("MotorSource", smGo.transform);
        sm.SoundUskorenijaPlayer = Source("BoostSource", smGo.transform);
        sm.SoundToWall = Source("BeamSource", smGo.transform);
        // Range(1, 4) yields 1 to 4, giving four sources named SoundSource1 to SoundSource4, all
        // children of the manager.
        sm.AudioSourceSounds = Enumerable.Range(1, 4).Select(i => Source("SoundSource" + i, smGo.transform)).ToArray();
        sm.SpeedChangeVolume = 1.5f;

        Obj("Auth").AddComponent<Auth>();
    }

    // ---------------------------------------------------------------- scene "Game"
    static void BuildGame()
    {
        // Camera
        var rig = Obj("CameraRig").AddComponent<Animator>();
        // The camera is a child of the rig, and the same rig is later handed to the player as
        // RoditelCamera.
        var camGo = Obj("Main Camera", rig.transform, tag: "MainCamera");
        // Obj always uses z 0, so the camera is pulled back to z -10 afterwards. This puts it in
        // front of the z 0 plane where every level object lies.
        camGo.transform.position = new Vector3(0, 0, -10);
        var cam = camGo.AddComponent<Camera>();
        cam.orthographicSize = 8;
        var proCamera = camGo.AddComponent<ProCamera2D>();
        // It starts disabled. The same instance goes to the menu as CameraPro and to each level's
        // camera start trigger.
        proCamera.enabled = false;
        var camToPlayer = camGo.AddComponent<CameraToPlayer>();
        camToPlayer.Smooth = 1f;
        var coinsToUI = Obj("CoinsToUI", camGo.transform).transform;
        // The local offset follows the camera. With the rig at the origin, its world z is -10 + 10
        // = 0, the level plane.
        coinsToUI.localPosition = new Vector3(-4, 7, 10);

        // Player
        var playerGo = Obj("Player", tag: "Player");
        playerGo.AddComponent<Animator>();
        playerGo.AddComponent<SpriteRenderer>();
        playerGo.AddComponent<Rigidbody>();
        // A solid box, not a trigger, unlike the pickups and zones in the level.
        Box(playerGo, 1, 1, false);
        var pc = playerGo.AddComponent<PlayerController>();
        // The controller starts switched off. Its fields are all filled further down in this
        // method.
        pc.enabled = false;
        proCamera.CameraTargets.Add(playerGo.transform);
        camToPlayer.TargetPlayer = playerGo.transform;
        // This anchor is created inactive at the root, outside the player, and is handed to the
        // controller at the end.
        var targetAnchor = Obj("TargetAnchor", active: false).transform;

        // Objects found by tag, and the services
        var boss = Obj("Boss", null, 0, 70, tag: "Boss").AddComponent<Boss>();
        boss.SprBoss = boss.gameObject.AddComponent<SpriteRenderer>();
        boss.SprBoss.enabled = false;
        var ads = Obj("Ads", tag: "Ads").AddComponent<Ads>();
        ads.RewardedVideoID = "rewarded-retry";
        ads.InterstitialID = "interstitial-retry";
        Obj("Analytics", tag: "Analytics").AddComponent<Analytics>();
        var pur = Obj("Purchaser", tag: "Pur").AddComponent<Purchaser20>();
        var leaderBoards = Obj("LeaderBoards").AddComponent<LeaderBoards>();
        leaderBoards.LeaderBoardIDAndroid = "triangles";
        leaderBoards.LeaderBoardsIDApple = "triangles";
        Obj("Achievements").AddComponent<ShowAchiements>();
        Obj("Restart").AddComponent<Restart>();
        // The click clip is assigned straight onto the freshly added component.
        Obj("ButtonSound").AddComponent<SoundForButton>().Clip = Clip("ButtonClick", 0.2f);

        // Canvas: settings first, so its language names exist before the menu asks for them
        var canvasGo = Obj("Canvas", tag: "Canvas");
        var canvas = canvasGo.transform;
        var settingsWindow = Anim("SettingsWindow", canvas, false);
        // Settings lives on its own active object under the canvas, while the window holding its
        // first two sliders starts inactive.
        var settings = Obj("Settings", canvas).AddComponent<Settings>();
        settings.MusicSlider = Add<Slider>("MusicSlider", settingsWindow.transform);
        settings.SoundSlider = Add<Slider>("SoundSlider", settingsWindow.transform);
        var pauseWindow = Anim("PauseWindow", canvas, false).gameObject;
        settings.MusicSliderInGame = Add<Slider>("MusicSliderInGame", pauseWindow.transform);
        settings.SoundSliderInGame = Add<Slider>("SoundSliderInGame", pauseWindow.transform);
        // Each slider's new value v is dropped. Only the flag says which pair fired: false for the
        // settings window pair and true for the pause window pair.
        settings.MusicSlider.onValueChanged.AddListener(v => settings.ChangeMusicVolume(false));
        settings.SoundSlider.onValueChanged.AddListener(v => settings.ChangeSoundVolume(false));
        settings.MusicSliderInGame.onValueChanged.AddListener(v => settings.ChangeMusicVolume(true));
        settings.SoundSliderInGame.onValueChanged.AddListener(v => settings.ChangeSoundVolume(true));
        settings.RoditelAllText = canvasGo;
        // Fonts, language names, every Translate call and the skin descriptions all keep this
        // four-entry order: English, Russian, Spanish, German. The same index must mean the same
        // language in each.
        settings.FontForLanguage = new[] { new Font("FontEnglish"), new Font("FontRussian"), new Font("FontSpanish"), new Font("FontGerman") };
        settings.NameAllLanguage = new[] { "English", "Русский", "Español", "Deutsch" };
        var langName = Txt("LanguageName", settingsWindow.transform);
        langName.gameObject.AddComponent<Animator>();
        settings.NameForTextLang = langName.gameObject;
        settings.Roditel = Obj("LanguageNames", settingsWindow.transform);
        Translate(Txt("SettingsTitle", settingsWindow.transform), "SETTINGS", "НАСТРОЙКИ", "AJUSTES", "EINSTELLUNGEN");

        // Menu sits on the canvas root itself, not on a child.
        var menu = canvasGo.AddComponent<Menu>();
        menu.PlayerTr = playerGo.transform;
        var background = Img("Background", canvas);
        background.gameObject.AddComponent<Animator>();
        var mainMenu = Anim("MainMenu", canvas);
        Translate(Txt("PlayText", mainMenu.transform), "PLAY", "ИГРАТЬ", "JUGAR", "SPIELEN");
        var levelSelection = Anim("LevelSelection", canvas);
        var shop = Anim("Shop", canvas);
        var inGame = Anim("InGameUI", canvas, false);
        // There are six animators in this order. Of them, settingsWindow and inGame start
        // inactive, and the other four start active.
        menu.Animations = new[] { background.GetComponent<Animator>(), mainMenu, levelSelection, settingsWindow, shop, inGame };
        menu.ZatemnenieAnim = Anim("Fade", canvas);
        var totalItems = Anim("TotalItems", canvas);
        menu.TotalItems = totalItems;
        menu.CrystalMenuText = Txt("CrystalsInMenu", totalItems.transform);
        menu.CoinsMenuText = Txt("CoinsInMenu", totalItems.transform);
        menu.TriangleMenuText = Txt("TrianglesInMenu", totalItems.transform);
        // The in-game "Timer" text is the one stored as HelthText. The player controller receives
        // this same Text later.
        menu.HelthText = Txt("Timer", inGame.transform);
        menu.CrystalInGameText = Txt("CrystalsInGame", inGame.transform);
        menu.CoinsInGameText = Txt("CoinsInGame", inGame.transform);
        var dialogs = Img("DialogWindows", canvas);
        // Only the image is disabled. The object stays active as the parent of the two dialog
        // windows, which are themselves created inactive.
        dialogs.enabled = false;
        menu.RoditelThisWindows = dialogs.gameObject;
        menu.WindowNoCrystal = Anim("WindowNoCrystal", dialogs.transform, false).gameObject;
        menu.WindowNoMoney = Anim("WindowNoMoney", dialogs.transform, false).gameObject;
        menu.PanelShopAnim = Anim("ShopPanel", shop.transform);
        menu.FonSelecLev = Obj("LevelSelectionBackground", levelSelection.transform);
        menu.PauseButton = Img("PauseButton", inGame.transform).gameObject;
        menu.PauseButton.AddComponent<Animator>();
        // The Animator is added before the button is hidden, so the component exists on the
        // inactive object.
        menu.PauseButton.SetActive(false);
        menu.PauseWindow = pauseWindow;
        menu.PauseSpriteAct = Spr("PauseSpriteAct");
        menu.PauseSpriteDeact = Spr("PauseSpriteDeact");
        menu.SelectNewMus = Obj("SelectedNewMusic").AddComponent<SelectedNewMusic>();
        menu.SettigsScr = settings;
        // Both fields point to the same Settings instance.
        menu.SettingScr = settings;
        menu.WindowsLevels = new Animator[3];
        menu.AllButtonLevels = new GameObject[36];
        // There are three windows of twelve buttons. The number is n = w * 12 + b + 1, so w 2 and
        // b 11 give 36, and each button is stored at index n - 1, from 0 to 35.
        for (int w = 0; w < 3; w++)
        {
            menu.WindowsLevels[w] = Anim("Levels" + (w + 1), levelSelection.transform);
            for (int b = 0; b < 12; b++)
            {
                int n = w * 12 + b + 1;
                var button = Img("LevelButton" + n, menu.WindowsLevels[w].transform).gameObject;
                button.AddComponent<Button>();
                // Each button gets four children named after its number n.
                Txt("LevelButton" + n + "Number", button.transform);
                Txt("LevelButton" + n + "Hint", button.transform);
                Img("LevelButton" + n + "Stars", button.transform);
                Img("LevelButton" + n + "Lock", button.transform);
                menu.AllButtonLevels[n - 1] = button;
            }
        }
        menu.SelectedWindowText = Txt("LevelWindowNumber", levelSelection.transform);
        menu.LockLevelSprite = Spr("LockLevelSprite");
        menu.OpenLevelSprite = Spr("OpenLevelSprite");
        // There are 36 values, each twice its index: 0, 2, 4, and so on up to 70 at index 35.
        menu.NeedStarts = Enumerable.Range(0, 36).Select(s => 2 * s).ToArray();
        // Four sprites, named Triangles0 to Triangles3.
        menu.StarsSprite = Enumerable.Range(0, 4).Select(s => Spr("Triangles" + s)).ToArray();
        menu.CameraPro = proCamera;
        menu.AnimationCountdown = Obj("Countdown", inGame.transform);
        menu.AnimatorButton = new[] { Anim("PlayButton", mainMenu.transform), Anim("ShopButton", shop.transform) };
        // There is one entry per level. The lambda gives 90 for levels 1 to 35 and 120 for level
        // 36, so index 35 holds 120.
        menu.TimeHelthToLevel = Enumerable.Range(1, 36).Select(n => n == 36 ? 120f : 90f).ToArray();
        menu.TitleGo = Anim("Titles", canvas, false).gameObject;
        menu.Minus1 = Obj("Minus1", canvas);
        menu.ButtonADS = Obj("ButtonADS", canvas);
        menu.TutorialInShop = Anim("TutorialInShop", shop.transform).gameObject;
        menu.HandLookToButShop = Anim("HandToShop", shop.transform, false).gameObject;
        menu.RoditelTutorial = Anim("Tutorial", inGame.transform, false).gameObject;
        // The three hands are created inactive, in the order left, right, turn.
        menu.HandAnim = new[] { Anim("HandLeft", inGame.transform, false), Anim("HandRight", inGame.transform, false), Anim("HandTurn", inGame.transform, false) };
        menu.ButtonBuySkins = Img("ButtonBuySkins", shop.transform).gameObject;
        menu.NumberLevelText = Txt("LevelNumber", inGame.transform);
        menu.NumberSelLevelAnim = Anim("LevelNumberAnim", inGame.transform);

        // Boss start: the scene's trigger, switched on by the menu for level 36
        var bossStart = Obj("BossStartTrigger", null, 0, 0, false);
        Box(bossStart, 7, 4);
        var bossStartScr = bossStart.AddComponent<TriggerStartGameForBoss>();
        bossStartScr.NapravlenieString = "Up";
        // The walls at x -4 and 4 and the anchor at (-5.5, 51.5) repeat the level's coordinates.
        // Because Obj takes world positions, they sit at those exact spots even though they are
        // children of this trigger.
        bossStartScr.LeftWall = Obj("BossLeftWall", bossStart.transform, -4, 0).transform;
        bossStartScr.RightWall = Obj("BossRightWall", bossStart.transform, 4, 0).transform;
        bossStartScr.FirstPointOpora = Obj("BossAnchor", bossStart.transform, -5.5f, 51.5f);
        menu.TriggerForLevelBoss = bossStart;

        // Shop: gift, skins, windows
        var gift = Obj("Gift", canvas).AddComponent<Gift>();
        gift.AnimationGift = Anim("GiftAnimation", canvas, false);
        gift.Zatemnitel = Anim("GiftFade", canvas, false);
        gift.CrystalMenuText = menu.CrystalMenuText;
        gift.CrystalInGameText = menu.CrystalInGameText;
        // Salute and the tutorial message start inactive under the canvas.
        gift.Salute = Obj("Salute", canvas, active: false);
        gift.MessegeForTutorial = Obj("GiftTutorialMessage", canvas, active: false);
        gift.ImgNagr = Img("GiftReward", gift.AnimationGift.transform);
        gift.Spr3 = Spr("Gift3Crystals");
        gift.Spr6 = Spr("Gift6Crystals");
        menu.Gifts = gift;

        // The SelectedSkin component goes onto the skin window, which starts inactive.
        var skin = Anim("SkinWindow", shop.transform, false).gameObject.AddComponent<SelectedSkin>();
        skin.Opisanie = Txt("SkinDescription", skin.transform);
        // Three model images, SkinModel0 to SkinModel2, matching the three skin specifications
        // built for the player.
        skin.ToggleSkins = Enumerable.Range(0, 3).Select(i => Img("SkinModel" + i, skin.transform)).ToArray();
        skin.PC = pc;
        skin.MenuScr = menu;
        skin.PriceMoneySkin = 100;
        skin.ButtonBuySkinMoney = Obj("ButtonBuySkinMoney", skin.transform);
        skin.ButtonBuySkinReal = Obj("ButtonBuySkinReal", skin.transform);
        skin.PriceSkinMoneyGo = Obj("PriceSkinMoney", skin.transform);
        skin.PriceSkinRealGo = Obj("PriceSkinReal", skin.transform);
        skin.PriceMoneySkinTetx = Txt("PriceSkinMoneyText", skin.PriceSkinMoneyGo.transform);
        // Each of the three description arrays follows the language order of NameAllLanguage.
        skin.LanguagesSkinOne = new[] { "The plain cube", "Простой куб", "El cubo simple", "Der einfache Würfel" };
        skin.LanguagesSkinTwo = new[] { "The armoured cube: one bonus life", "Бронированный куб: одна бонусная жизнь", "El cubo blindado: una vida extra", "Der gepanzerte Würfel: ein Bonusleben" };
        skin.LanguagesSkinThree = new[] { "The royal cube: two bonus lives", "Королевский куб: две бонусные жизни", "El cubo real: dos vidas extra", "Der königliche Würfel: zwei Bonusleben" };
        menu.SelSkin = skin;
        // The purchaser and the menu share this SelectedSkin instance.
        pur.SelSkin = skin;
        pur.MenuScr = menu;
        var shopMan = Obj("ShopManager").AddComponent<ShopManager>();
        shopMan.MenuScr = menu;
        shopMan.WindowNoADS = Anim("WindowNoADS", shop.transform, false);
        menu.ShopMan = shopMan;

        // In-game controls
        var leftButton = Img("LeftButton", inGame.transform);
        var rightButton = Img("RightButton", inGame.transform);
        var turnButton = Anim("TurnButton", inGame.transform);
        // The Animators are added here so that the GetComponent<Animator> calls for
        // AnimationButtonUpr can find them. The two side buttons then start hidden, while
        // TurnButton stays active.
        leftButton.gameObject.AddComponent<Animator>();
        rightButton.gameObject.AddComponent<Animator>();
        leftButton.gameObject.SetActive(false);
        rightButton.gameObject.SetActive(false);
        menu.Buttons = new[] { leftButton.gameObject, rightButton.gameObject };

        // Results
        var results = Obj("Results", canvas, active: false).AddComponent<ResultsGame>();
        results.SettingsScr = settings;
        results.ResultGameText = Txt("ResultText", results.transform);
        // The fade animator is shared with the menu, not a second copy.
        results.ZatemnenieAnim = menu.ZatemnenieAnim;
        results.Triangles = Enumerable.Range(1, 3).Select(i => Anim("Triangle" + i, results.transform)).ToArray();
        results.TriangleComplited = Spr("TriangleComplited");
        results.AdsInt = 3;
        results.ButtonNextLevel = Obj("ButtonNextLevel", results.transform, active: false);
        results.MenuScr = menu;
        results.NoWiFi = Anim("NoWiFi", results.transform);
        results.NoCrystalls = Obj("NoCrystalsWindow", results.transform, active: false);
        // These three fields reuse the menu's texts, so both scripts write to the same Text
        // objects.
        results.AllCrystalsTextInGame = menu.CrystalInGameText;
        results.AllCrystalsTextInMenu = menu.CrystalMenuText;
        results.CoinsInMenu = menu.CoinsMenuText;
        results.RoditelDialogWindow = Img("ResultsDialogWindows", results.transform);
        results.RoditelDialogWindow.enabled = false;
        results.ButtonBuySkins = menu.ButtonBuySkins;
        results.AnimMinus1 = Anim("AnimMinus1", results.transform);
        results.AnimMinus3 = Anim("AnimMinus3", results.transform);
        // This animator is a child of the pause window, unlike the other two minus animators,
        // which sit under Results.
        results.AnimMinus1Pause = Anim("AnimMinus1Pause", menu.PauseWindow.transform);
        results.Minus1 = menu.Minus1;
        results.Minus3 = Obj("Minus3", results.transform);
        results.ButtonADS = menu.ButtonADS;
        menu.ResultGames = results.gameObject;
        ads.ResultsScr = results;
        menu.TitleGo.AddComponent<Titles>().RG = results;

        // The player's fields
        pc.AllSpecSkins = new SpecificationsSkin[3];
        for (int i = 0; i < 3; i++)
        {
            var spec = ScriptableObject.CreateInstance<SpecificationsSkin>();
            spec.NameSkin = "Skin" + i;
            spec.Skin = Spr("Skin" + i);
            spec.BonusLifes = i;
            spec.MaxAngleRotationToWall = 40f;
            spec.SoundMotor = Clip("SoundMotor" + i, 2);
            pc.AllSpecSkins[i] = spec;
        }
        pc.Coins = menu.CoinsInGameText;
        pc.Crystals = menu.CrystalInGameText;
        pc.CoinsInMenu = menu.CoinsMenuText;
        pc.CrystalsInMenu = menu.CrystalMenuText;
        pc.TimeStartRespawn = 1f;
        pc.TimeContinuedPlaying = 0.5f;
        pc.TimeAutoDestruction = 3f;
        // The order is left, right, turn. The first two come from the images made above, and the
        // third is TurnButton's own animator.
        pc.AnimationButtonUpr = new[] { leftButton.GetComponent<Animator>(), rightButton.GetComponent<Animator>(), turnButton };
        // All four points are children of the player. Since Obj gets no coordinates, they are all
        // created at world (0, 0), where the player stands.
        pc.UpPoint = Obj("UpPoint", playerGo.transform).transform;
        pc.DownPoint = Obj("DownPoint", playerGo.transform).transform;
        pc.LeftPoint = Obj("LeftPoint", playerGo.transform).transform;
        pc.RightPoint = Obj("RightPoint", playerGo.transform).transform;
        pc.TargetAnchor = targetAnchor;
        pc.LeftSideButton = Obj("LeftArrow", leftButton.transform).transform;
        pc.RightSideButton = Obj("RightArrow", rightButton.transform).transform;
        // With WallLayer 8 this is 256, which selects only objects on the walls' layer.
        pc.MaskRaycastWall = 1 << WallLayer;
        pc.SilaZamedlenija = 0.5f;
        pc.HelthText = menu.HelthText;
        pc.ButtonActivateGravityGate = Anim("GateButton", inGame.transform, false).gameObject;
        pc.NotAvailableGiftButton = Anim("GiftButton", inGame.transform);
        pc.RoditelCamera = rig;
        pc.TimeAnimationButtonPlay = 5f;
        pc.PointTargetCameraForBoss = Anim("BossCameraPoint", camGo.transform);
        // The camera's orthographic size starts at 8, equal to MinSizeCamera.
        pc.MaxSizeCamera = 10f;
        pc.MinSizeCamera = 8f;
        pc.SpeedCameraToFinish = 0.3f;
        pc.CoinsToUI = coinsToUI;
        pc.CamToPlayer = camToPlayer;
        pc.ResultsGame = results.gameObject;
        pc.ImgLeftButton = leftButton;
        pc.ImgRightButton = rightButton;
        pc.LeftUp = Spr("LeftUp");
        pc.RightUp = Spr("RightUp");
        pc.LeftDown = Spr("LeftDown");
        pc.RightDown = Spr("RightDown");
        pc.SoundDamageForward = Clip("SoundDamageForward", 1);
        pc.SoundDamageSide = Clip("SoundDamageSide", 0.5f);
        pc.SoundRestore = Clip("SoundRestore", 1);
        pc.SoundForUskorenia = Clip("SoundForUskorenia", 1);
        pc.SoundToWall = Clip("SoundToWall", 1);
        // This is a one-element array holding the single trail ParticleSystem under the player.
        pc.EffectSleda = new[] { Add<ParticleSystem>("Trail", playerGo.transform) };
        pc.ButtonPause = menu.PauseButton;
        pc.MenuScr = menu;
        pc.ClockFreezeAnim = Anim("ClockFreeze", inGame.transform);
        pc.ShieldInUI = Anim("ShieldInUI", inGame.transform);
        pc.RoditelUIMoney = Obj("ComboPopups", inGame.transform).transform;
        // All three popups share one parent. Each is inactive and carries AutoDestroy with 1.5.
        pc.KomboMoneyGo = Popup("ComboPlus1", pc.RoditelUIMoney);
        pc.KomboMoneyGo2 = Popup("ComboPlus2", pc.RoditelUIMoney);
        pc.KomboCrystalsGo = Popup("ComboCrystal", pc.RoditelUIMoney);
        pc.EffectShield = Obj("EffectShield", playerGo.transform, active: false);
        pc.EffectShieldDestroy = Obj("EffectShieldDestroy", playerGo.transform, active: false);
        pc.AnimButStoneRevert = Anim("RevertStoneButton", inGame.transform);
        pc.AudForShield = Clip("AudForShield", 0.5f);
        pc.AudShieldDestroy = Clip("AudShieldDestroy", 0.5f);
        pc.TimeWithoutDamage = 1f;

        // Prefabs that the scripts instantiate, and the levels for Resources
        var prefabs = Obj("Prefabs", active: false).transform;
        pc.beamLineRendererPrefab = Add<LineRenderer>("Beam", prefabs).gameObject;
        pc.beamEndPrefab = Obj("BeamEnd", prefabs);
        // Only two level objects are ever built. Every name from Level(1) to Level(35) maps to the
        // same `level`, and Level(36) maps to `level36`.
        var level = BuildLevel(prefabs, false, proCamera, boss);
        var level36 = BuildLevel(prefabs, true, proCamera, boss);
        for (int n = 1; n <= 36; n++)
            EngineHost.RegisterPrefab("AllLevels/Level(" + n + ")", n == 36 ? level36 : level);
    }

    /// <summary>
    /// Expects the four strings in the language order used by NameAllLanguage.
    /// </summary>
    static void Translate(Text text, params string[] all) { text.gameObject.AddComponent<LanguageToText>().AllLanguage = all; }

    static GameObject Popup(string name, Transform parent)
    {
        // The popup is created inactive, so its Text and AutoDestroy are added to an inactive
        // object.
        var go = Obj(name, parent, active: false);
        go.AddComponent<Text>();
        go.AddComponent<AutoDestroy>().TimeDestroy = 1.5f;
        return go;
    }

    static GameObject Wall(Transform level, string name, float x, float y, float w, float h)
    {
        // Every wall carries the "Wall" tag, the WallLayer layer and a solid box.
        var wall = Obj(name, level, x, y, tag: "Wall");
        wall.layer = WallLayer;
        Box(wall, w, h, false);
        return wall;
    }

    /// <summary>
    /// The box is a trigger, and the requested component is added last and returned, so callers can
    /// set its fields in one expression.
    /// </summary>
    static T Trigger<T>(Transform level, string name, float x, float y, float w, float h) where T : Component
    {
        var go = Obj(name, level, x, y);
        Box(go, w, h);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Every stone gets Damage 5, one trigger box, an empty sphere collider array, and itself as
    /// RoditelForDestroy. Only spinning stones get StoneEnemy.
    /// </summary>
    static GameObject Stone(Transform parent, string name, float x, float y, bool spins = true)
    {
        var stone = Obj(name, parent, x, y, tag: "EnemyStone");
        var damage = stone.AddComponent<DamageEnemy>();
        damage.Damage = 5;
        damage.AnimDestroy = stone.AddComponent<Animator>();
        damage.BoxCol = new[] { Box(stone, 1, 1) };
        damage.SpherCol = new SphereCollider[0];
        damage.RoditelForDestroy = stone;
        damage.TimeToDestroyed = 0.5f;
        damage.SoundForDestroyed = Clip("SoundStoneDestroyed", 0.5f);
        if (spins) stone.AddComponent<StoneEnemy>().SpeedRotation = 2f;
        return stone;
    }

    // ---------------------------------------------------------------- the placeholder level
    // A road going up between two side walls (x from -3.5 to 3.5), a left turn round an anchor
    // at y 51.5, then a road going left (y from 51 to 63) to the finish.
    static GameObject BuildLevel(Transform prefabs, bool bossLevel, ProCamera2D proCamera, Boss boss)
    {
        var root = Obj(bossLevel ? "Level36" : "Level", prefabs);
        var lv = root.transform;
        root.AddComponent<HideNeedMoney>();
        // Box extents are centre plus or minus half the size. LeftWall spans x -4.5 to -3.5 and y
        // -5 to 51, and RightWall spans x 3.5 to 4.5 and y -5 to 64.
        var leftWall = Wall(lv, "LeftWall", -4, 23, 1, 56);
        var rightWall = Wall(lv, "RightWall", 4, 29.5f, 1, 69);
        // TopWall spans x -60.5 to 4.5 at y 63 to 64. BottomWall spans x -60.5 to -4.5 at y 50 to
        // 51, meeting the left wall's top corner near (-4, 51).
        var topWall = Wall(lv, "TopWall", -28, 63.5f, 65, 1);
        var bottomWall = Wall(lv, "BottomWall", -32.5f, 50.5f, 56, 1);
        // BackWall spans x -4.5 to 4.5 below the start. EndWall at x -61 spans y 50 to 64, closing
        // the far end of the left road.
        Wall(lv, "BackWall", 0, -5.5f, 9, 1);
        Wall(lv, "EndWall", -61, 57, 1, 14);
        // The anchor sits at (-5.5, 51.5), just outside the corner where the left wall ends and
        // the bottom wall begins.
        var anchor = Obj("Anchor", lv, -5.5f, 51.5f);
        anchor.AddComponent<RotationPointOpora>().SpeedRotation = 3f;

        // The box is 7 wide at x 0, so it covers exactly x -3.5 to 3.5 between the side walls. Its
        // respawn point is the origin.
        var first = Trigger<TriggerPovorot>(lv, "TurnTriggerUp", 0, 0, 7, 4);
        first.NapravlenieString = "Up";
        first.LeftWall = leftWall.transform;
        first.RightWall = rightWall.transform;
        first.First = true;
        first.PointRespaun = Obj("RespawnStart", lv, 0, 0).transform;
        first.FirstPointOpora = anchor;
        first.gameObject.SetActive(!bossLevel); // level 36 gets its first anchor from the scene's boss start trigger

        // The camera start trigger is at y 9 and the tutorial trigger at y 12. Both are 7 wide,
        // like every trigger on the upward road.
        Trigger<TriggerStartLookAtCamera>(lv, "CameraStartTrigger", 0, 9, 7, 1).ProCameraScr = proCamera;
        Trigger<TutorialForInGame>(lv, "TutorialTrigger", 0, 12, 7, 1);

        for (int i = 0; i < 3; i++)
        {
            // The coins sit at y 17, 18 and 19, with NumberCoins 0, 1 and 2 respectively.
            var coin = Obj("Coin" + i, lv, 0, 17 + i, tag: "Money");
            Box(coin, 1, 1);
            coin.AddComponent<Animator>();
            var money = coin.AddComponent<Money>();
            money.NumberCoins = i;
            // The fly coin is given the same world position as its coin, so it sits on it. It
            // starts inactive, and its Roditel points back at the coin.
            var fly = Obj("FlyCoin" + i, coin.transform, 0, 17 + i, false);
            fly.AddComponent<SpriteRenderer>();
            money.FlyChislo = fly.AddComponent<FlyCoinsToUIMoney>();
            money.FlyChislo.Roditel = coin;
            money.FlyChislo.SpeedFly = 0.5f;
        }

        // The pickups run up the road in this order: shield at y 23, stone at 26, clock at 30.
        var shield = Obj("Shield", lv, 0, 23, tag: "Shield");
        Box(shield, 1, 1);
        shield.AddComponent<AutoDestroy>().TimeDestroy = 0.5f;
        Stone(lv, "Stone", 0, 26);
        var clock = Obj("Clock", lv, 0, 30, tag: "Clock");
        Box(clock, 1, 1);
        var clockScr = clock.AddComponent<Clock>();
        clockScr.TimeFreeze = 3f;
        clockScr.PowerFreez = 0.3f;
        clock.AddComponent<AutoDestroy>().TimeDestroy = 0.5f;

        // The trigger at y 33 and its Point are at the same spot.
        Trigger<TriggerRespawnPoint>(lv, "RespawnTrigger", 0, 33, 7, 1).Point = Obj("RespawnPoint", lv, 0, 33).transform;
        var giftTrigger = Trigger<TriggerNotAvailableGift>(lv, "GiftTrigger", 0, 36, 7, 1);
        giftTrigger.gameObject.AddComponent<SpriteRenderer>();
        // The hidden gift at x -8 lies left of the left wall's outer edge at -4.5. The trigger and
        // the gift refer to each other through Trigger and GiftGo.
        var hiddenGift = Obj("HiddenGift", lv, -8, 38).AddComponent<NotAvailabledGiftToPlayer>();
        hiddenGift.NumberGifts = 1;
        hiddenGift.Trigger = giftTrigger.gameObject;
        hiddenGift.AmountGift = 5;
        hiddenGift.TypeGift = NotAvailabledGiftToPlayer.TypeGifts.Coins;
        giftTrigger.GiftGo = hiddenGift.gameObject;

        var gate = Obj("Gate", lv, 0, 44).AddComponent<Vorota>();
        gate.gameObject.AddComponent<AudioSource>();
        // The sides at x -3 and 3 lie inside the road, whose edges are -3.5 and 3.5.
        gate.Side1 = Obj("GateSide1", gate.transform, -3, 44).transform;
        gate.Side2 = Obj("GateSide2", gate.transform, 3, 44).transform;
        gate.Side1.gameObject.AddComponent<SpriteRenderer>();
        gate.Side2.gameObject.AddComponent<SpriteRenderer>();
        gate.Speed = 4f;
        gate.Dvizhenie = Clip("GateMoving", 2);
        gate.Xlopok = Clip("GateSlam", 0.5f);
        // The box is 3 tall at y 41, spanning y 39.5 to 42.5, below the gate at 44. GatePoint sits
        // above the gate at 45.
        var gateTrigger = Trigger<TriggerVorota>(lv, "GateTrigger", 0, 41, 7, 3);
        gateTrigger.PointGravityGate = Obj("GatePoint", lv, 0, 45).transform;
        gateTrigger.VorotaScr = gate;

        var bullet = Obj("Bullet", lv, 2.5f, 40, tag: "Bullet");
        // It is turned 180 degrees about z and placed at x 2.5, inside the right half of the road.
        bullet.transform.eulerAngles = new Vector3(0, 0, 180);
        bullet.AddComponent<Rigidbody>();
        Box(bullet, 0.5f, 0.5f);
        // This object carries two damage values: DamageEnemy.Damage 3 and Pulja.Uron 2.
        bullet.AddComponent<DamageEnemy>().Damage = 3;
        var pulja = bullet.AddComponent<Pulja>();
        pulja.Speed = 3f;
        pulja.Uron = 2;

        // Beside the road, out of reach
        var laser = Obj("Laser", lv, -9, 20).AddComponent<EnemyLaser>();
        laser.Target = Obj("LaserTarget", laser.transform, -9, 23).transform;
        laser.Target.gameObject.AddComponent<SpriteRenderer>();
        laser.SpeedRotation = 1f;
        laser.MaxDistance = 3f;
        laser.Damage = 5;
        // This beam object is created under the inactive Prefabs root on each BuildLevel call, so
        // each of the two levels gets its own one.
        laser.beamLineRendererPrefab = Add<LineRenderer>("LaserBeam", prefabs).gameObject;
        laser.beamEndPrefab = Obj("LaserBeamEnd", prefabs);
        var platform = Obj("MovingPlatform", lv, -10, 28).AddComponent<EnemyPlatform>();
        platform.Enemy = Obj("PlatformBody", platform.transform, -10, 28).transform;
        // Both endpoints, at x -13 and -7, lie left of the left wall at -4.5.
        platform.Point1 = Obj("PlatformPoint1", platform.transform, -13, 28).transform;
        platform.Point2 = Obj("PlatformPoint2", platform.transform, -7, 28).transform;
        platform.Point1.gameObject.AddComponent<SpriteRenderer>();
        platform.Point2.gameObject.AddComponent<SpriteRenderer>();
        platform.Speed = 2f;
        platform.ToLeft = true;
        var saw = Obj("Saw", lv, 9, 30).AddComponent<GateLighting>();
        // The sides at x 11 and 7 and the blade at 9 all lie right of the right wall's outer edge
        // at 4.5.
        saw.Side1 = Obj("SawSide1", saw.transform, 11, 30).transform;
        saw.Side2 = Obj("SawSide2", saw.transform, 7, 30).transform;
        saw.Tr = Obj("SawBlade", saw.transform, 9, 30).transform;
        saw.Tr.eulerAngles = new Vector3(0, 0, 270);
        saw.Distance = 0.5f;
        saw.UsedSpeedForward = 80f;
        saw.Tr.gameObject.AddComponent<GateLightingAttack>().AttackHelth = 3;
        Obj("Ruby", lv, 9, 10).AddComponent<RubyRotation>().rotSpeed = 90f;

        // This trigger shares y 44 with the gate. RoadDecor is placed at y 60, in the band of the
        // left road.
        Trigger<TriggerNewRoad>(lv, "NewRoadTrigger", 0, 44, 7, 1).Road = Obj("RoadDecor", lv, 0, 60);
        // The 5-tall box at y 48.5 spans y 46 to 51, ending where the left wall ends. It uses the
        // same anchor as the first turn trigger.
        var checkpoint = Trigger<Respawn>(lv, "Checkpoint", 0, 48.5f, 7, 5);
        checkpoint.NapravleniePovorota = 1f;
        checkpoint.PointOpora = anchor;

        var turnLeft = Trigger<TriggerPovorot>(lv, "TurnTriggerLeft", -12, 57, 4, 12);
        turnLeft.transform.eulerAngles = new Vector3(0, 0, 90);
        turnLeft.NapravlenieString = "Left";
        // Heading left, the driver's left-hand side is the lower edge. So the bottom wall is
        // LeftWall and the top wall is RightWall.
        turnLeft.LeftWall = bottomWall.transform;
        turnLeft.RightWall = topWall.transform;
        turnLeft.PointRespaun = Obj("RespawnAfterTurn", lv, -12, 57).transform;
        // The respawn point is given the same 90 degree turn as its trigger.
        turnLeft.PointRespaun.eulerAngles = new Vector3(0, 0, 90);

        // Along the left road, the controls trigger at x -25 comes before the finish at -35.
        // EndPoint at -45 lies beyond both, short of the EndWall at -61. Both boxes are 12 tall,
        // spanning y 51 to 63.
        var finishControls = Trigger<DisabledUpravlenie>(lv, "FinishControls", -25, 57, 2, 12);
        finishControls.EndPoint = Obj("EndPoint", lv, -45, 57).transform;
        finishControls.Napravlenie = "Left";
        Trigger<TriggerStopPlayer>(lv, "Finish", -35, 57, 2, 12);

        if (bossLevel)
        {
            // This trigger at y 8 comes before the camera start trigger at 9.
            Trigger<TriggerPojavlenieBassa>(lv, "BossTrigger", 0, 8, 7, 1).BossScr = boss;
            // Not spinning, so the revert trigger below it stays in the road.
            var bossStone = Stone(lv, "BossStone", 0, 16, false);
            // The revert trigger is a child of the stone. Obj's world coordinates put it at (0,
            // 11), five units below the stone. FlyingStone is kept under the inactive Prefabs
            // root.
            Trigger<RevertStoneBoss>(bossStone.transform, "RevertTrigger", 0, 11, 7, 2).StoneFlyToBoss = Obj("FlyingStone", prefabs);
        }
        return root;
    }
}
