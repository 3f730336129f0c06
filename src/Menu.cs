/*
 * Runs a Unity menu scene and the start of each level in it, keeping its progress and currency in
 * PlayerPrefs. Start reads the stored "ReloadLevel" value and either shows the main menu or level
 * selection, or launches a level at once. Window changes, shop sections and level pages share one
 * input lock, NoAction: each action sets it and a delayed callback clears it once its animation
 * has had time to play. A paid launch goes through PlaySelectedGame and then OpenLevel, which
 * instantiates the level prefab; Starts then lets FixedUpdate push the player out, brake it and
 * hand over control. Tutorials and pause stop the game with Time.timeScale = 0, so their delays
 * use Invoker or the unscaled clock in Update.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.UI; using UnityEngine.SceneManagement; using System; using System.Xml.Serialization; public class Menu : MonoBehaviour { public Transform PlayerTr; Rigidbody rb; [HideInInspector] public PlayerController PC; public Animator[] Animations; [HideInInspector]public bool NoAction; GameObject GoEnabled; bool MenuToSettingsBool; bool InShop; public GameObject[] Buttons;
    public Animator ZatemnenieAnim; public Text HelthText, CrystalMenuText, CoinsMenuText, TriangleMenuText, CrystalInGameText, CoinsInGameText; public Animator TotalItems; SoundManager SM; [HideInInspector]public bool VisibledCrystals, VisibledMoney, VisibledSkin, VisibledNoADS; public GameObject WindowNoCrystal, WindowNoMoney, RoditelThisWindows; public Animator PanelShopAnim; public Gift Gifts; public GameObject FonSelecLev; public SelectedSkin SelSkin; public static bool NoOtnimCrystals; public GameObject PauseButton, PauseWindow; bool ExitPauseBool; public Sprite PauseSpriteAct, PauseSpriteDeact; public SelectedNewMusic SelectNewMus; public Settings SettigsScr;
    //############################################################# ТУТ РАБОТА С ВЫБОРОМ УРОВНЯ #############################################################

    int SelectedWindowLevels;
    public Animator[] WindowsLevels;//Все окна с уровнями

    [TooltipAttribute("текст отображения выбранного окна для отображения уровней")]
    public Text SelectedWindowText;//Текс отображения числа выбранного окна
    public GameObject[] AllButtonLevels;
    public Sprite LockLevelSprite, OpenLevelSprite;
    public int[] NeedStarts;
    public Sprite[] StarsSprite;
    bool TrainingBool;
    [TooltipAttribute("Скорость выезда куба из портала")]
    float SpeedStart = 5f, TimeVyezd = 1.5f, TimeStartGame = 1.5f, UsedSpeedStart;

    public Com.LuisPedroFonseca.ProCamera2D.ProCamera2D CameraPro;//Отдельная камера для затемнения и увеличения
    public GameObject AnimationCountdown;//Анимация обратного отсчета
    public Settings SettingScr;
    public Animator[] AnimatorButton;//Кнопки которые при простое(время до активации задается в плеер контроллер RandomAnim) проиграют анимацию
    float UsedTime;//То до чего будет убавляться(если оно достигнет нуля то активируется анимация)
    float UsedTimeShop;//Таймер для кнопки магазина
    [TooltipAttribute("В секундах")]
    public float[] TimeHelthToLevel;//Время жизни, если оно 0 то проиграл
    [HideInInspector]//в секундах
    public float TimeInLevel;
    [HideInInspector]
    public bool StartTimeInGameBool;
    Ads ADS;
    public GameObject ResultGames;
    //#######################################################################################################################################################
    public ShopManager ShopMan;
    public GameObject TitleGo;
    public GameObject Minus1, ButtonADS;
    [Header("For Tutorial In Menu")] public GameObject TutorialInShop; public GameObject HandLookToButShop;
    [Header("For Tutorial In Game")]
    public GameObject RoditelTutorial;
    public Animator[] HandAnim;
    public GameObject TriggerForLevelBoss;
    public GameObject ButtonBuySkins;
    // ##################################### НАЧАЛО КОДА ########################################

    void Start() { rb = PlayerTr.GetComponent<Rigidbody>(); PC = PlayerTr.GetComponent<PlayerController>(); CrystalMenuText.text = PlayerPrefs.GetInt("Crystals").ToString(); CoinsMenuText.text = PlayerPrefs.GetInt("Coins").ToString(); CrystalInGameText.text = PlayerPrefs.GetInt("Crystals").ToString(); CoinsInGameText.text = PlayerPrefs.GetInt("Coins").ToString(); SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>(); ADS = GameObject.FindGameObjectWithTag("Ads").GetComponent<Ads>();

        // ReloadLevel picks the start mode: -1 opens the main menu, -2 returns straight to level
        // selection, and any other value is a level number that is launched at once, with the menu
        // hidden and input blocked; if it cannot be paid for, the no-crystal window opens instead
        // and input stays free, so its "Yes" can open the shop.
        if (PlayerPrefs.GetInt("ReloadLevel") == -1) { UsedTime = PC.TimeAnimationButtonPlay; UsedTimeShop = PC.TimeAnimationButtonPlay * UnityEngine.Random.Range(2f, 3f); OpenClosedLevels(); Animations[1].Play("Open"); ZatemnenieAnim.Play("Open"); Animations[4].Play("Show"); Invoke("DeactZatemnenie", 1); }
        else if (PlayerPrefs.GetInt("ReloadLevel") == -2) { UsedTime = PC.TimeAnimationButtonPlay; UsedTimeShop = PC.TimeAnimationButtonPlay * UnityEngine.Random.Range(2f, 3f); SelectNewMus.Start(); SelectNewMus.ChangeMusic(); OpenClosedLevels(); ZatemnenieAnim.Play("Open"); Invoke("DeactZatemnenie", 1); TotalItems.Play("Open"); Animations[4].Play("Show"); SelectedWindowText.text = (SelectedWindowLevels + 1).ToString() + "/3"; WindowsLevels[SelectedWindowLevels].Play("Open"); Animations[2].gameObject.SetActive(true); Animations[2].Play("Open"); WindowsLevels[SelectedWindowLevels].Play("Open"); }
        else { OpenClosedLevels(); TotalItems.gameObject.SetActive(false); PanelShopAnim.gameObject.SetActive(false); ZatemnenieAnim.gameObject.SetActive(false); PlaySelectedGame(PlayerPrefs.GetInt("ReloadLevel")); Animations[0].GetComponent<Image>().color = new Color32(0, 0, 0, 255); NoAction = !WindowNoCrystal.activeSelf; }
        // On a first launch the settings window opens. After a launch in the branch above,
        // NoAction is already true, so MenuToSettings does nothing.
        if (PlayerPrefs.GetInt("FirstOpenedWindow") != 1) { MenuToSettings(); }
        NoOtnimCrystals = false; // Бесплатный запуск только для уровня, перезапущенного выше
        // This is a static field, so the value is set for every PlayerController, not only for PC.
        PlayerController.TimeFreezeForHour = 1;
        Debug.Log("Первый триггер PovorotWay должен быть ближе к повороту чем все остальные триггеры т.к. это требуется для туториала. ЭТО ОБЯЗАТЕЛЬНОЕ УСЛОВИЕ расстояние от угла поворота до триггера по Y должна быть 7.5f");
        // The motor sound is stopped at the end, after a launch above may have started other
        // sounds.
        SM.SoundMotorPlayer.Stop();
    }
    /// <summary>
    /// The shop tutorial plays only while "ShowTutorial" is not 1. The flag is then set on every
    /// call, so it shows at most once.
    /// </summary>
    public void OpenTutorialInMenu() { if (PlayerPrefs.GetInt("ShowTutorial") != 1) { PanelShopAnim.Play("ShopToFirstOpened"); HandLookToButShop.SetActive(true); HandLookToButShop.GetComponent<Animator>().Play("Open"); }PlayerPrefs.SetInt("ShowTutorial", 1); }
    /// <summary>
    /// The 0.5 s delay lets the "Closed" animation play before the object is hidden. Invoke runs on
    /// scaled time, so this assumes the game is not paused.
    /// </summary>
    public void ClosedTutorial() { TutorialInShop.GetComponent<Animator>().Play("Closed"); Invoke("Deact", 0.5f); }
    void Deact() { TutorialInShop.SetActive(false); }
    //Здесь туториал раздела игры
    public void StartTutorInGame() { Time.timeScale = 0; RoditelTutorial.SetActive(true); PauseButton.GetComponent<Animator>().Play("Closed"); Invoker.InvokeDelayed(ShowButtons, 3); }
    /// <summary>
    /// Requires at least two HandAnim entries and two control animators on PC. It shows the same
    /// control buttons that FixedUpdate shows once the tutorial flag is set.
    /// </summary>
    void ShowButtons() { for (int s = 0; s < 2; s++) { HandAnim[s].gameObject.SetActive(true); HandAnim[s].Play("Open"); }for (int s = 0; s < Buttons.Length; s++) { Buttons[s].SetActive(true); }PC.AnimationButtonUpr[0].Play("Dob"); PC.AnimationButtonUpr[1].Play("Dob"); }
    /// <summary>
    /// Time.timeScale is restored before Invoke is scheduled; with scaled time still at 0, the 0.3
    /// s delay would never run out.
    /// </summary>
    public void ClosedTutorialInGame() { Time.timeScale = 1; HandAnim[0].Play("Closed"); HandAnim[1].Play("Closed"); RoditelTutorial.GetComponent<Animator>().Play("Closed"); Invoke("DeactButTut", 0.3f); }
    /// <summary>
    /// Hides every hand, including the turn hand at index 2, so both tutorials can share this
    /// cleanup.
    /// </summary>
    void DeactButTut() { RoditelTutorial.SetActive(false); for (int S = 0; S < HandAnim.Length; S++) { HandAnim[S].gameObject.SetActive(false); } }
    /// <summary>
    /// Does the same as StartTutorInGame for the turning control, using hand and control index 2.
    /// </summary>
    public void ShowTutorForTurn() { Time.timeScale = 0; RoditelTutorial.SetActive(true); RoditelTutorial.GetComponent<Animator>().Play("TutorForTurn"); PauseButton.GetComponent<Animator>().Play("Closed"); Invoker.InvokeDelayed(ShowButTurn, 3f); }
    void ShowButTurn() { PC.AnimationButtonUpr[2].Play("Dob"); HandAnim[2].gameObject.SetActive(true); HandAnim[2].Play("Open"); }
    /// <summary>
    /// The pause button is turned back on here because the tutorial played its "Closed" animation
    /// when it started.
    /// </summary>
    public void HideTutorForTurn() {  Time.timeScale = 1; PauseButton.SetActive(true); HandAnim[2].Play("Closed"); RoditelTutorial.GetComponent<Animator>().Play("TutorForTurnClosed"); Invoke("DeactButTut", 0.3f); }

    /// <summary>
    /// Called 1 s after the fade overlay plays "Open", so the overlay is gone once its animation
    /// ends.
    /// </summary>
    void DeactZatemnenie() { ZatemnenieAnim.gameObject.SetActive(false); }
    public Text NumberLevelText; public Animator NumberSelLevelAnim;

    /// <summary>
    /// Sums the stored triangles of all levels and then sets each level button to open or locked. A
    /// button unlocks only when the total reaches its NeedStarts entry and its "FinishedLevel" key
    /// is 1.
    /// </summary>
    public void OpenClosedLevels() {
        int VseTreygolniki = 0;
        // Level keys are 1-based: for 36 buttons it reads "Level1" to "Level36".
        for (int S = 1; S < AllButtonLevels.Length + 1; S++) { VseTreygolniki += PlayerPrefs.GetInt("Level" + S.ToString()); }
        TriangleMenuText.text = VseTreygolniki.ToString();
        for (int S = 0; S < AllButtonLevels.Length; S++) {
            // The finished key uses the 0-based index S, while the triangle keys use S + 1.
            if (VseTreygolniki >= NeedStarts[S] && PlayerPrefs.GetInt("FinishedLevel" + S.ToString()) == 1) {
                AllButtonLevels[S].GetComponent<Button>().enabled = true;
                // GetComponentsInChildren returns the components in hierarchy order, so each
                // button needs its number Text first and its lock label Text second.
                Text[] TextScript = AllButtonLevels[S].GetComponentsInChildren<Text>(); TextScript[0].text = (S + 1).ToString(); TextScript[1].gameObject.SetActive(false);
                // ImageScript[0] is the button's own Image, which GetComponentsInChildren also
                // returns. Index 1 is the star display and index 2 is the lock. StarsSprite must
                // have an entry for every stored triangle count.
                Image[] ImageScript = AllButtonLevels[S].GetComponentsInChildren<Image>(); ImageScript[1].enabled = true; ImageScript[1].sprite = StarsSprite[PlayerPrefs.GetInt("Level" + (S + 1).ToString())]; ImageScript[2].enabled = false;
            } else {
                AllButtonLevels[S].GetComponent<Button>().enabled = false;
                // The lock label shows "F" when enough triangles are collected but the finished
                // flag is missing. Otherwise it shows how many are still missing: with a total of
                // 7 and a need of 10, it shows "3".
                Text[] TextScript = AllButtonLevels[S].GetComponentsInChildren<Text>(); TextScript[0].text = (S + 1).ToString(); if (VseTreygolniki >= NeedStarts[S]) { TextScript[1].text = "F"; } else { TextScript[1].text = (NeedStarts[S] - VseTreygolniki).ToString(); }
                Image[] ImageScript = AllButtonLevels[S].GetComponentsInChildren<Image>(); ImageScript[1].enabled = false; ImageScript[2].enabled = true;
            }
        }
    }
    /// <summary>
    /// Opens the shop and, 0.2 s later, its crystal section.
    /// </summary>
    public void OpenShopForCrystal() { MenuToShopVoid(true, false); }
    /// <summary>
    /// Only toggles the money section. The shop panel itself is not opened here.
    /// </summary>
    public void OpenShopForMoney() { OpenMoney(); }
    public void OpenOnlyShop() { MenuToShopVoid(false, false); }
    /// <summary>
    /// Toggles the shop. Opening runs Gifts.Check and plays a separate animation until the first
    /// shop visit is recorded, then it can open a section after 0.2 s. Closing with a section still
    /// open first closes that section and then closes the shop 0.2 s later.
    /// </summary>
    void MenuToShopVoid(bool CrystalBool, bool MoneyBool) {
        if (!NoAction) {
            if (!InShop) {
                Gifts.Check();
                InShop = true; TotalItems.Play("Open"); Animations[4].Play("Open");
                if (PlayerPrefs.GetInt("FirstOpenedWindow") != 1) { PanelShopAnim.Play("FirstEnterInShop"); } else { PanelShopAnim.Play("Open"); }
                if (CrystalBool) { Invoker.InvokeDelayed(OpenCrystals, 0.2f); return; }
                if (MoneyBool) { Invoker.InvokeDelayed(OpenMoney, 0.2f); return; }
            } else { if (!VisibledCrystals && !VisibledMoney && !VisibledSkin && !VisibledNoADS) { ClosedShop(); } else { if (VisibledCrystals) { OpenCrystals(); Invoker.InvokeDelayed(ClosedShop, 0.2f); return; } if (VisibledMoney) { OpenMoney(); Invoker.InvokeDelayed(ClosedShop, 0.2f); return; } if (VisibledSkin) { OpenSkin(); Invoker.InvokeDelayed(ClosedShop, 0.2f); return; } if (VisibledNoADS) { ShopMan.ClosedWindowNoADS(); Invoker.InvokeDelayed(ClosedShop, 0.2f); return; } } }
        }
    }
    /// <summary>
    /// Locks input for 0.2 s. If the results or pause window is up, the shop button goes back to
    /// hidden instead of its menu position.
    /// </summary>
    void ClosedShop() { NoAction = true; InShop = false; PanelShopAnim.Play("Closed"); Animations[4].Play("Closed"); Invoker.InvokeDelayed(Deactss, 0.2f); if (ResultGames.activeInHierarchy || PauseWindow.activeInHierarchy) { Animations[4].Play("Hide"); }
        // The first shop close records "FirstOpenedWindow", which ends the first-visit shop
        // animation and the settings window that opens at start.
        if (PlayerPrefs.GetInt("FirstOpenedWindow") != 1) { HandLookToButShop.GetComponent<Animator>().Play("Closed"); PlayerPrefs.SetInt("FirstOpenedWindow", 1); Invoke("DeactHand", 1f); }
        // The totals bar stays open while the level selection backdrop is active, because that
        // screen shows it too.
        if (!FonSelecLev.activeInHierarchy) { TotalItems.Play("Closed"); }
    }//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//Открыть закрыть магазин//
    void DeactHand() { HandLookToButShop.SetActive(false); }
    /// <summary>
    /// The four shop sections exclude each other. If another one is open, it is closed first and
    /// this call runs again after 0.2 s, the same delay used to release the lock.
    /// </summary>
    public void OpenCrystals() { if (!NoAction) { if (!VisibledMoney && !VisibledSkin && !VisibledNoADS) { NoAction = true; Invoker.InvokeDelayed(Deactss, 0.2f); if (!VisibledCrystals) { VisibledCrystals = true; Animations[4].Play("OpenCrystals"); } else { VisibledCrystals = false; Animations[4].Play("ClosedCrystals"); } } else { if (VisibledMoney) { OpenMoney(); Invoker.InvokeDelayed(OpenCrystals, 0.2f); return; } if (VisibledSkin) { OpenSkin(); Invoker.InvokeDelayed(OpenCrystals, 0.2f); return; } if (VisibledNoADS) { ShopMan.ClosedWindowNoADS(); Invoker.InvokeDelayed(OpenCrystals, 0.2f); return; } } } }
    public void OpenMoney() { if (!NoAction) { if (!VisibledCrystals && !VisibledSkin && !VisibledNoADS) { NoAction = true; Invoker.InvokeDelayed(Deactss, 0.2f); if (!VisibledMoney) { VisibledMoney = true; Animations[4].Play("OpenMoney"); } else { VisibledMoney = false; Animations[4].Play("ClosedMoney"); } } else { if (VisibledCrystals) { OpenCrystals(); Invoker.InvokeDelayed(OpenMoney, 0.2f); return; } if (VisibledSkin) { OpenSkin(); Invoker.InvokeDelayed(OpenMoney, 0.2f); return; } if (VisibledNoADS) { ShopMan.ClosedWindowNoADS(); Invoker.InvokeDelayed(OpenMoney, 0.2f); return; } } } }
    public void OpenSkin() {
        // Opening refreshes SelSkin before activating it. Closing plays its "Closed" animation and
        // hides it 0.2 s later.
        if (!NoAction) { if (!VisibledCrystals && !VisibledMoney && !VisibledNoADS) { NoAction = true; Invoker.InvokeDelayed(Deactss, 0.2f); if (!VisibledSkin) { VisibledSkin = true; SelSkin.Refrash(); SelSkin.gameObject.SetActive(true); } else { VisibledSkin = false; SelSkin.GetComponent<Animator>().Play("Closed"); Invoker.InvokeDelayed(DeactWindowSkin, 0.2f); } } else { if (VisibledCrystals) { OpenCrystals(); Invoker.InvokeDelayed(OpenSkin, 0.2f); return; } if (VisibledMoney) { OpenMoney(); Invoker.InvokeDelayed(OpenSkin, 0.2f); return; } if (VisibledNoADS) { ShopMan.ClosedWindowNoADS(); Invoker.InvokeDelayed(OpenSkin, 0.2f); return; } } } }
    void DeactWindowSkin() { SelSkin.gameObject.SetActive(false); }
    /// <summary>
    /// The delayed callback that clears the input lock for shop and level-page actions.
    /// </summary>
    public void Deactss() { NoAction = false; }
    /// <summary>
    /// Levels 1 and 2 are free. Any other level costs 3 crystals unless NoOtnimCrystals is set.
    /// With 5 crystals, starting level 4 leaves 2. With 2 crystals, the no-crystal window opens and
    /// nothing launches.
    /// </summary>
    public void PlaySelectedGame(int SelectedLevel) {
        if (SelectedLevel == 1 || SelectedLevel == 2 || PlayerPrefs.GetInt("Crystals") >= 3 || NoOtnimCrystals) {
            // Counts each launch of a level whose stored triangle count is not 3, whether or not
            // the launch can be paid for.
            if (PlayerPrefs.GetInt("Level" + SelectedLevel) != 3) { PlayerPrefs.SetInt("AllPlayingsNoThreeTriangles", PlayerPrefs.GetInt("AllPlayingsNoThreeTriangles") + 1); }
            if (SelectedLevel != 1 && SelectedLevel != 2 && !NoOtnimCrystals) { PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") - 3); CrystalMenuText.text = PlayerPrefs.GetInt("Crystals").ToString(); CrystalInGameText.text = PlayerPrefs.GetInt("Crystals").ToString(); OpenLevel(SelectedLevel); } else { OpenLevel(SelectedLevel); }
        } else { RoditelThisWindows.GetComponent<Image>().enabled = true; WindowNoCrystal.SetActive(true); }
        // For the free levels, the cost marker and the ad button are hidden, whether or not they
        // launch.
        if (SelectedLevel == 1 || SelectedLevel == 2) { Minus1.SetActive(false); ButtonADS.SetActive(false); }
    }
    /// <summary>
    /// Sets up the selected level and plays the window transitions. It instantiates the prefab
    /// "AllLevels/Level(N)" from Resources and schedules Starts after 2 s.
    /// </summary>
    public void OpenLevel(int SelLev) {
        PlayerPrefs.SetInt("LevelInProcess", SelLev); TotalItems.Play("Closed");
        // TimeHelthToLevel is indexed by level minus one and shown as minutes and seconds: 95 s
        // becomes "01:35".
        HelthText.text = string.Format("{0:00}:{1:00}", TimeSpan.FromSeconds(TimeHelthToLevel[SelLev - 1]).Minutes, TimeSpan.FromSeconds(TimeHelthToLevel[SelLev - 1]).Seconds);
        Animations[0].Play("Closed"); Animations[2].Play("Closed"); Invoke("DeactWindowsSelectedLevel", 0.5f); WindowsLevels[SelectedWindowLevels].Play("Closed"); Animations[5].gameObject.SetActive(true); Animations[5].Play("Open"); Animations[4].Play("Hide"); Invoke("DeactButShop", 1);
        SM.PlaySounds(SM.MusicButtonLevel);
        // The prefab must carry HideNeedMoney, whose coin total goes to the results screen.
        // PC.Helth gets the level's time limit.
        GameObject Clone = Instantiate(Resources.Load("AllLevels/Level(" + SelLev.ToString() + ")", typeof(GameObject))) as GameObject; PC.ResultsGame.GetComponent<ResultsGame>().AllMoneyToLevel = Clone.GetComponent<HideNeedMoney>().AllCoinsToLevel; PC.Helth = TimeHelthToLevel[SelLev - 1];
        Animations[1].gameObject.SetActive(false);
        NumberLevelText.text = SelLev.ToString();
        Invoke("Starts", 2);//продолжение в фиксед апдэйте
        // Level 36 turns on boss mode, hides the freeze clock and activates the boss trigger.
        if (SelLev == 36) { PC.BossBool = true; PC.ClockFreezeAnim.gameObject.SetActive(false); TriggerForLevelBoss.SetActive(true); }
    }
    void DeactButShop() { Animations[4].gameObject.SetActive(false); }
    /// <summary>
    /// Only the exact strings "No" and "Yes" do anything. "Yes" brings back the shop panel, totals
    /// bar and shop button that Start hid for a direct launch, then opens the crystal section after
    /// 1.3 s.
    /// </summary>
    public void ClosedWindowCrystalVoid(string Otvet) {
        if (Otvet == "No") { ClosedWindowCrystal(); }
        if (Otvet == "Yes") { ClosedWindowCrystal(); PanelShopAnim.gameObject.SetActive(true); TotalItems.gameObject.SetActive(true); Animations[4].gameObject.SetActive(true); Animations[4].Play("Show"); Invoker.InvokeDelayed(OpenShopForCrystal, 1.3f); }
        return;
    }
    /// <summary>
    /// The window is deactivated 0.7 s after its close animation starts.
    /// </summary>
    void ClosedWindowCrystal() {
        WindowNoCrystal.GetComponent<Animator>().Play("Closed"); Invoker.InvokeDelayed(DeactWin, 0.7f);
    }
    /// <summary>
    /// Also turns off the shared backdrop Image that PlaySelectedGame turned on.
    /// </summary>
    void DeactWin() { RoditelThisWindows.GetComponent<Image>().enabled = false; WindowNoCrystal.SetActive(false); }
    /// <summary>
    /// "Yes" toggles the money section 0.5 s after the close animation starts. It does not open the
    /// shop panel first.
    /// </summary>
    public void ClosedWindowMoneyVoid(string Otvet) {
        if (Otvet == "No") { ClosedWindowMoney(); }
        if (Otvet == "Yes") {
            ClosedWindowMoney(); Invoker.InvokeDelayed(OpenShopForMoney, 0.5f); }
        return;
    }
    void ClosedWindowMoney() {
        WindowNoMoney.GetComponent<Animator>().Play("Closed"); Invoker.InvokeDelayed(DeactMonWin, 1.3f);
    }
    void DeactMonWin() { RoditelThisWindows.GetComponent<Image>().enabled = false; WindowNoMoney.SetActive(false); }
    /// <summary>
    /// Runs 0.5 s after OpenLevel. It hides level selection and then calls PC.Activation.
    /// </summary>
    void DeactWindowsSelectedLevel() { Animations[2].gameObject.SetActive(false); PC.Activation(); }
    /// <summary>
    /// Setting TrainingBool starts the scripted exit in FixedUpdate. The level number plays for 2.5
    /// s before its exit animation.
    /// </summary>
    void Starts() { TrainingBool = true; SM.ChangeMusicVoid(true); NumberSelLevelAnim.Play("Play"); Invoke("HideNumberSelLev", 2.5f); }
    void HideNumberSelLev() { NumberSelLevelAnim.Play("Exit"); }
    /// <summary>
    /// Pages forward through the level windows and stops at the last one. The label total is fixed
    /// at 3: from index 0 it shows "2/3". Input is locked for 0.5 s.
    /// </summary>
    public void NextWindowLevels() { if (!NoAction && SelectedWindowLevels + 1 < WindowsLevels.Length) { WindowsLevels[SelectedWindowLevels].Play("Closed"); SelectedWindowLevels++; WindowsLevels[SelectedWindowLevels].Play("Open"); SelectedWindowText.text = (SelectedWindowLevels + 1).ToString() + "/3"; NoAction = true; Invoker.InvokeDelayed(Deactss, 0.5f); } }
    /// <summary>
    /// Pages back and stops at index 0.
    /// </summary>
    public void BackWindowLevels() { if (!NoAction && SelectedWindowLevels != 0) { WindowsLevels[SelectedWindowLevels].Play("Closed"); SelectedWindowLevels--; WindowsLevels[SelectedWindowLevels].Play("Open"); SelectedWindowText.text = (SelectedWindowLevels + 1).ToString() + "/3"; NoAction = true; Invoker.InvokeDelayed(Deactss, 0.5f); } }
    /// <summary>
    /// As these methods pair them, Animations 1, 2 and 3 are the main menu, level selection and
    /// settings. Animations 4 is the shop button.
    /// </summary>
    public void MenuToSelectedLevel() { if (!NoAction) { TotalItems.Play("Open"); SmenaOkna(1, 2); SelectedWindowText.text = (SelectedWindowLevels + 1).ToString() + "/3"; WindowsLevels[SelectedWindowLevels].Play("Open"); } }
    public void SelectedLevelToMenu() { if (!NoAction) { Animations[4].Play("Show"); TotalItems.Play("Closed"); SmenaOkna(2, 1); WindowsLevels[SelectedWindowLevels].Play("Closed"); } }
    /// <summary>
    /// MenuToSettingsBool records that settings was opened from the main menu, so ExitSettings goes
    /// back there. The current language entry plays its highlight after 0.1 s.
    /// </summary>
    public void MenuToSettings() { if (!NoAction) { Invoke("AnimSelectLang", 0.1f); MenuToSettingsBool = true; Animations[4].Play("Hide"); SmenaOkna(1, 3); } }
    public void SelectedLevelToSettings() { if (!NoAction) { Invoke("AnimSelectLang", 0.1f); Animations[4].Play("Hide"); TotalItems.Play("Closed"); WindowsLevels[SelectedWindowLevels].Play("Closed"); MenuToSettingsBool = false; SmenaOkna(2, 3); } }
    void AnimSelectLang() { SettingScr.AllNames[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("Open"); }
    /// <summary>
    /// Goes back to the window settings came from and closes the language highlight. Going back to
    /// the main menu also starts the shop tutorial if it has not been shown yet.
    /// </summary>
    public void ExitSettings() { if (MenuToSettingsBool) { SmenaOkna(3, 1); Animations[4].Play("Show"); SettingScr.AllNames[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("Closed");
            if (PlayerPrefs.GetInt("ShowTutorial") != 1)
                { OpenTutorialInMenu(); } } else { SmenaOkna(3, 2); TotalItems.Play("Open"); WindowsLevels[SelectedWindowLevels].Play("Open"); Animations[4].Play("Show"); SettingScr.AllNames[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("Closed"); } }
    /// <summary>
    /// Closes window number1 and opens number2 under the input lock. The closed window is kept in
    /// GoEnabled for DeactGo. While the lock holds, a second switch is ignored, so it cannot
    /// overwrite that field.
    /// </summary>
    public void SmenaOkna(int number1, int number2) { if (!NoAction) { NoAction = true; Animations[number1].Play("Closed"); GoEnabled = Animations[number1].gameObject; Animations[number2].gameObject.SetActive(true); Animations[number2].Play("Open"); Invoke("DeactGo", 0.5f); } }
    /// <summary>
    /// Runs 0.5 s after SmenaOkna. An object named "Shop" is kept active.
    /// </summary>
    void DeactGo() { NoAction = false; if (GoEnabled.name != "Shop") { GoEnabled.SetActive(false); } }
    public void ExitGames() { Application.Quit(); }
    /// <summary>
    /// Moves the player out of the portal along PlayerTr.up. It speeds up by 7 per second, capped
    /// at 5, until TimeVyezd runs out after 1.5 s, so it reaches full speed after about 0.71 s. It
    /// then slows by 15 per second to exactly 0 (clamping makes the zero check end), waits
    /// TimeStartGame of 1.5 s and starts play. These timers are never reset, so this happens once
    /// per scene load.
    /// </summary>
    void FixedUpdate() { if (TrainingBool) { TimeVyezd -= Time.deltaTime; if (TimeVyezd > 0) { UsedSpeedStart += Time.deltaTime * 7; UsedSpeedStart = Mathf.Clamp(UsedSpeedStart, 0, SpeedStart); rb.velocity = PlayerTr.up * UsedSpeedStart; } else { if (UsedSpeedStart != 0) { UsedSpeedStart -= Time.deltaTime * 15; UsedSpeedStart = Mathf.Clamp(UsedSpeedStart, 0, SpeedStart); rb.velocity = PlayerTr.up * UsedSpeedStart; } else { TimeStartGame -= Time.deltaTime; if (TimeStartGame <= 0) {
                        // When "TutorialForInGame" is 1, the control and pause buttons appear
                        // here; otherwise ShowButtons shows the control buttons during the
                        // tutorial.
                        if (PlayerPrefs.GetInt("TutorialForInGame") == 1) { for (int s = 0; s < Buttons.Length; s++) { Buttons[s].SetActive(true); } PC.AnimationButtonUpr[0].Play("Dob"); PC.AnimationButtonUpr[1].Play("Dob"); PauseButton.SetActive(true); }
                        // Gives control to the player and camera, dims the skin-buy button and
                        // stops it from taking clicks, starts the level clock and counts one more
                        // play of the current level.
                        PC.enabled = true; PC.AutoDestruction = true; NoAction = false; CameraPro.enabled = true; TrainingBool = false; Invoke("DeactAnimCountDown", 0.5f); ButtonBuySkins.GetComponent<Image>().raycastTarget = false; ButtonBuySkins.GetComponent<Image>().color = new Color32(255, 255, 255, 100); StartTimeInGameBool = true; PlayerPrefs.SetInt("AmountPlayingInLevel" + PlayerPrefs.GetInt("LevelInProcess"), PlayerPrefs.GetInt("AmountPlayingInLevel" + PlayerPrefs.GetInt("LevelInProcess")) + 1);
                                   } } } }
        // The idle hints run on every physics step. The play button animates every
        // TimeAnimationButtonPlay seconds; the shop button waits 2 to 3 times as long, chosen
        // again each cycle. A value of 4 gives 4 s and 8 to 12 s. Inactive buttons skip the
        // animation but their timers still restart.
        UsedTime -= Time.deltaTime; UsedTimeShop -= Time.deltaTime; if (UsedTime <= 0) { UsedTime = PC.TimeAnimationButtonPlay; if (AnimatorButton[0].gameObject.active) { AnimatorButton[0].Play("Normal"); } } if (UsedTimeShop <= 0) { UsedTimeShop = PC.TimeAnimationButtonPlay * UnityEngine.Random.Range(2f, 3f); if (AnimatorButton[1].gameObject.active) { AnimatorButton[1].Play("Normal"); } }
    }
    void DeactAnimCountDown() { AnimationCountdown.SetActive(false); }
    /// <summary>
    /// Counts down in unscaled time while the pause window's close animation plays, and is set back
    /// to 1 after each use.
    /// </summary>
    float TimeExitPause = 1;
    /// <summary>
    /// Opening freezes sounds and stops time. Closing only starts the close animation; Update
    /// finishes it after 1 s of real time, because scaled time is still stopped.
    /// </summary>
    public void Pause(bool Open) { if (Open) { PauseWindow.SetActive(true); PauseButton.GetComponent<Image>().sprite = PauseSpriteAct; SM.FreezSounds(true); Time.timeScale = 0; } else { PauseWindow.GetComponent<Animator>().Play("Closed"); ExitPauseBool = true; } }
    void ActFullTime() { PauseWindow.SetActive(false); PauseButton.GetComponent<Image>().sprite = PauseSpriteDeact; Time.timeScale = 1; }
    /// <summary>
    /// Uses unscaledDeltaTime because Time.timeScale is 0 during pause. TimeInLevel uses scaled
    /// time, so paused time is not counted.
    /// </summary>
    void Update() { if (ExitPauseBool) { TimeExitPause -= Time.unscaledDeltaTime; if (TimeExitPause <= 0) { TimeExitPause = 1; SM.FreezSounds(false); ExitPauseBool = false; ActFullTime(); } }
        if (StartTimeInGameBool) { TimeInLevel += Time.deltaTime; }
    }
}
