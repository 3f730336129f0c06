using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Results screen: rates the level from collected coins, saves the triangle rating, pays crystals,
/// and handles paid or ad-supported reloads and moving to the next level.
/// </summary>
public class ResultsGame : MonoBehaviour
{
    [HideInInspector]
    public int CollectedMoney;//Сколько монет Зафиксированно
    [HideInInspector]
    public int AllMoneyToLevel;//Сколько монет на уровне
    [HideInInspector]
    public bool FinishBool;
    public Settings SettingsScr;
    public Text ResultGameText;//Текст результата (пройден, поражение)
    public Animator ZatemnenieAnim;
    public Animator[] Triangles;//Ануимация каждого треугольника будет независимой
    public Sprite TriangleComplited;//Картинка звезды
    [Tooltip("После скольких нажатий на повтор уровня показывать рекламу")]public int AdsInt;
    public GameObject ButtonNextLevel;
    public Menu MenuScr;
    private SoundManager SM;
    private Ads ADS;
    public Animator NoWiFi;
    public GameObject NoCrystalls;
    public Text AllCrystalsTextInGame;
    public Text AllCrystalsTextInMenu;
    public Text CoinsInMenu;
    public Image RoditelDialogWindow;//Тут хранится компонент "Image" на родителе диалогового окна, мы включим этот компонент когда не хватает кристаллов
    public GameObject ButtonBuySkins;//Кнопка для открытия скинов
    private bool[] GoodTrian = new bool[3];//Какие треугольники нужно анимировать
    private bool NextLevelBool;//Если мы нажимаем на это
    private Analytics FireBaseAnalytics;
    private bool DeactButton;//При нажатии на перегрузку игры больше нельзя нажимать на доп. кнопки
    public Animator AnimMinus1, AnimMinus3,AnimMinus1Pause;
    public GameObject Minus1, Minus3;
    public GameObject ButtonADS;
    /// <summary>
    /// Nothing in this class assigns or reads this property.
    /// </summary>
    public object Continue { get; private set; }
    // Start is called before the first frame update
    void Start()
    {
        FireBaseAnalytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<Analytics>();
        // MenuScr.TimeInLevel has to be set before this Start runs, because it is read right away.
        FireBaseAnalytics.AnalyticsTimeInLevels(PlayerPrefs.GetInt("LevelInProcess"), MenuScr.TimeInLevel);//Какое время мы отыграли в уровне
        if (FinishBool)//Если победа
        {
            Invoke("Results", 1);//Через секунду начнет работать оценка, появится плашка, кнопка в меню перегрузки и перехода
            // Language numbers 0-3 map to English, Russian, Spanish and German. Any other number
            // gets a placeholder text and falls back to font 0.
            ResultGameText.text = PlayerPrefs.GetInt("NumberLanguage") == 0 ? "CLEAR" :  PlayerPrefs.GetInt("NumberLanguage") == 1 ? "ПРОЙДЕН" :  PlayerPrefs.GetInt("NumberLanguage") == 2 ? "VICTORIA" : PlayerPrefs.GetInt("NumberLanguage") == 3 ? "ABSCHLIESSEN" : "NotFoundLanguage";
            ResultGameText.font = PlayerPrefs.GetInt("NumberLanguage") == 0 ? SettingsScr.FontForLanguage[0] :  PlayerPrefs.GetInt("NumberLanguage") == 1 ? SettingsScr.FontForLanguage[1] :  PlayerPrefs.GetInt("NumberLanguage") == 2 ? SettingsScr.FontForLanguage[2] : PlayerPrefs.GetInt("NumberLanguage") == 3 ? SettingsScr.FontForLanguage[3] : SettingsScr.FontForLanguage[0];
            // The FinishedLevel flag gates the next-level button in Results, so it is set only on
            // a win.
            PlayerPrefs.SetInt("FinishedLevel" + PlayerPrefs.GetInt("LevelInProcess"), 1);//Мы это фиксируем
            ButtonBuySkins.GetComponent<Image>().raycastTarget = true;
            ButtonBuySkins.GetComponent<Image>().color = new Color32(255, 255, 255, 255);//включаем кнопку скинов
            // Checks the local flag first, so the achievement is sent at most until one unlock
            // succeeds. A failed unlock is tried again on the next win.
            if (PlayerPrefs.GetInt("LevelInProcess") >= 12 && PlayerPrefs.GetInt("AcceptAchievement12Levelss") != 1 && SA.CrossPlatform.GameServices.UM_GameService.SignInClient.PlayerInfo.State == SA.CrossPlatform.GameServices.UM_PlayerState.SignedIn)
            {
                string achievementsId = "ACHIEVEMENT_ID_12_LEVELS";//Отправка достижения за 12 уровней
                SA.CrossPlatform.GameServices.UM_GameService.AchievementsClient.Unlock(achievementsId, (result) =>
                {
                    if (result.IsSucceeded)
                    {
                        PlayerPrefs.SetInt("AcceptAchievement12Levelss", 1);
                    }
                    return;
                });
            }
        }
        else//Если поражение
        {
            Invoke("Results", 1);//Через секунду появится плашка и кнопка в меню перегрузки или выхода
            ResultGameText.text = PlayerPrefs.GetInt("NumberLanguage") == 0 ? "DEFEAT" : PlayerPrefs.GetInt("NumberLanguage") == 1 ? "ПОРАЖЕНИЕ" : PlayerPrefs.GetInt("NumberLanguage") == 2 ? "DERROTA" : PlayerPrefs.GetInt("NumberLanguage") == 3 ? "NIEDERLAGE" : "NotFoundLanguage";
            ResultGameText.font = PlayerPrefs.GetInt("NumberLanguage") == 0 ? SettingsScr.FontForLanguage[0] : PlayerPrefs.GetInt("NumberLanguage") == 1 ? SettingsScr.FontForLanguage[1] : PlayerPrefs.GetInt("NumberLanguage") == 2 ? SettingsScr.FontForLanguage[2] : PlayerPrefs.GetInt("NumberLanguage") == 3 ? SettingsScr.FontForLanguage[3] : SettingsScr.FontForLanguage[0];
            ButtonBuySkins.GetComponent<Image>().raycastTarget = true;
            ButtonBuySkins.GetComponent<Image>().color = new Color32(255, 255, 255, 255);//кнопка скинов включается
        }
        // Coins use keys of the form "<level>Collected<index>" with indices 0 to
        // AllMoneyToLevel-1. CollectedMoney is added to, not reset, so it has to start at 0.
        for (int i = 0; i < AllMoneyToLevel; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("LevelInProcess") + "Collected" + i) == 1)//Проверка каждой монеты на уровне
            {
                CollectedMoney++;
            }
        }
        // Example: 3 of 4 coins gives 75, which is two triangles. With AllMoneyToLevel 0 this is
        // 0/0, NaN, so every branch fails and no triangle is set.
        float d = 100f * CollectedMoney / AllMoneyToLevel;//если собранны все монеты, загорится 3 звезды
        // An exact float comparison. All coins gives 100f*n/n, which is exactly 100.
        if (d == 100)                                                                               //Треугольник анимируется в 1 измерении и вконце меняется на звезду
        {                                                                                           //если хотя бы 1 треугольник не зажжен в игроке, треугольник анимируется и рисуется звезда
            for (int i = 0; i < 3; i++)
            {
                // Triangles already earned on an earlier run play their finished state now. Only
                // newly earned ones are marked for the delayed animation in Results.
                if (i < PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelInProcess")))     //Если игрок сделал эту часть уровня, треугольник будет гореть
                {
                    Triangles[i].Play("GoodTriangle");
                }
                else
                {
                    GoodTrian[i] = true;                                                        // Если нет, треугольник будет зажигаться
                }
            }
            // The rating is only ever raised, so a weaker replay never lowers a saved score.
            if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelInProcess")) < 3)//Если это ВАЖНО, запустится анимация когда запуститься метод "Results" (плашка и кнопки)
            {
                PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelInProcess"), 3);//Фиксация получения трех треугольников на выбранном уровне
            }
            // The crystal is paid only if FirstFinish is still unset, and that flag is set further
            // down on every result, win or loss. So a level pays it only when the very first
            // result is already three triangles.
            if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("LevelInProcess") + "FirstFinish") != 1)//Если игрок первый раз получил 3 треугольника, то возникает 1 кристалл, 
            {
                PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") + 1);
                AllCrystalsTextInGame.text = PlayerPrefs.GetInt("Crystals").ToString();
                AllCrystalsTextInMenu.text = PlayerPrefs.GetInt("Crystals").ToString();
            }
            // Sends the number of attempts to Firebase once per level, the first time it reaches
            // three triangles.
            if (PlayerPrefs.GetInt("NeedTryForThreeTriangles" + PlayerPrefs.GetInt("LevelInProcess")) != 1)//Если первый раз получил 3 треугольника - отсылается в FireBase
            {
                FireBaseAnalytics.AnalyticsNeedTryForThreeTriangles(PlayerPrefs.GetInt("LevelInProcess"), PlayerPrefs.GetInt("AmountPlayingInLevel" + PlayerPrefs.GetInt("LevelInProcess")));
                PlayerPrefs.SetInt("NeedTryForThreeTriangles" + PlayerPrefs.GetInt("LevelInProcess"), 1);
            }
        }
        else if (d >= 50)//Если более или вдруг 2 треугольника, то их нет, они включаются
        {
            for (int i = 0; i < 2; i++)
            {
                if (i < PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelInProcess")))
                {
                    Triangles[i].Play("GoodTriangle");
                }
                else
                {
                    GoodTrian[i] = true;
                }
            }
            if(PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelInProcess")) < 2)//Если это ВАЖНО, это горит в 1 измерении, но после запуска Results воспроизводится анимация
            {
                PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelInProcess"), 2);
            }
        }
        else if( d >= 1)//Если процент монеток выше 1% то уровень считается пройденным и он включает 1 треугольник
        {
            // Unlike the other branches, a saved rating of 2 or 3 still shows only the first
            // triangle here.
            if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelInProcess")) == 0)
            {
                PlayerPrefs.SetInt("Level" + PlayerPrefs.GetInt("LevelInProcess"), 1);
                GoodTrian[0] = true;    //если это ВАЖНО, горит в 1 измерении, но запускается анимация при загрузки плашки с кнопками
            }
            else
            {
                Triangles[0].Play("GoodTriangle");
            }
        }
        // Set after the crystal check above, so that check sees the state from before this run.
        PlayerPrefs.SetInt(PlayerPrefs.GetInt("LevelInProcess") + "FirstFinish", 1);//Фиксация первого прохождения уровня
        AllCrystalsTextInGame.text = PlayerPrefs.GetInt("Crystals").ToString();
        AllCrystalsTextInMenu.text = PlayerPrefs.GetInt("Crystals").ToString();     //Обновление числа кристаллов
        CoinsInMenu.text = PlayerPrefs.GetInt("Coins").ToString();                  //Обновление числа монет
        // Levels 1 and 2 reload for free in ReloadLevelGame, so their paid and ad retry controls
        // are hidden. Level 1 also hides the 3-crystal button.
        if(PlayerPrefs.GetInt("LevelInProcess") == 1 || PlayerPrefs.GetInt("LevelInProcess") == 2)//Прячем плюс 1|3 этап у 1 и 2 уровня
        {
            Minus1.SetActive(false);//Компонент кнопки плюс один
            ButtonADS.SetActive(false); //Кнопка-реклама плюс 1
            if(PlayerPrefs.GetInt("LevelInProcess") == 1)
            {
                Minus3.SetActive(false);//На один уровень компонент кнопки плюс 3
            }
        }
        MenuScr.PC.AnimationButtonUpr[0].Play("Ubr");//убираем кнопки
        MenuScr.PC.AnimationButtonUpr[1].Play("Ubr");//убираем кнопки
    }
    /// <summary>
    /// Plays the triangles marked in Start one after another, 0.7 s apart, then decides whether to
    /// show the next-level button.
    /// </summary>
    void Results()//вызывается когда треугольники уже воспроизведены а мы
    {             //просто высвечиваем плашку
        float t = 0;
        for (int i = 0; i < 3; i++)
        {
            if (GoodTrian[i])                               //Если эти уже стали зелеными они проигрываются без анимации,
            {                                               //анимация воспроизводится на тех были красными
                // Calls Anim0, Anim1 or Anim2 by name, so renaming those methods breaks this
                // silently.
                Invoke("Anim" + i, t);                      //они воспроизводятся последовательно (как костяшки домино) через Invoke на каждую анимацию
                t += 0.7f;
            }
        }
        int Triangle = 0;
        // Sums Level1..LevelN, where N is the number of level buttons in the menu.
        for (int i = 1; i < MenuScr.AllButtonLevels.Length + 1; i++)
        {
            Triangle += PlayerPrefs.GetInt("Level" + i);                //считаем сколько всего треугольников
        }
        // NeedStarts is indexed by the current level number, so NeedStarts[k] is the total
        // triangles needed to open level k+1. The length check keeps the last level from reading
        // past the array.
        if (PlayerPrefs.GetInt("LevelInProcess") < MenuScr.NeedStarts.Length && Triangle >= MenuScr.NeedStarts[PlayerPrefs.GetInt("LevelInProcess")])//Если у игрока достаточно треугольников для открытия следующего уровня
        {                                                                                                                                           //и он его прошел, то запустится кнопка перехода на следующий уровень
            if (PlayerPrefs.GetInt("FinishedLevel" + PlayerPrefs.GetInt("LevelInProcess")) == 1)
            {
                ButtonNextLevel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// ReloadLevel -1 tells the reloaded scene to open the menu instead of a level.
    /// </summary>
    public void ExitToMenu()//Запускается при нажатии кнопки выхода в меню
    {
        PlayerPrefs.SetInt("ReloadLevel", -1);
        Time.timeScale = 1;
        // Restores timeScale first, since pausing sets it to 0 and it carries into the next scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);//сброс уровня
    }
    public void StartNewGame()
    {
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
        Time.timeScale = 1;
        SM.FreezSounds(false);                                                          //Те же действия, но при перегрузке
        Menu.NoOtnimCrystals = false;
        ZatemnenieAnim.gameObject.SetActive(true);
        ZatemnenieAnim.Play("Closed");
        // ReloadLevel -2 marks a new-game start. The scene loads after the one-second fade.
        PlayerPrefs.SetInt("ReloadLevel", -2);
        Invoke("LoadNewGame", 1);
    }
    void LoadNewGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    /// <summary>
    /// A retry paid for by watching a rewarded video. The reload itself happens in ReloadAfterRV,
    /// which is called when the reward comes in.
    /// </summary>
    public void ReloadUsedRewardVideo()//вызывается при учатии на перегрузку, но мы проверяем готово ли видео.
    {
        ADS = GameObject.FindGameObjectWithTag("Ads").GetComponent<Ads>();
        if (ADS.rewardBasedVideo.IsLoaded())
        {
            ADS.ShowRewardBasedVideo();   
            // Asks for the next video right after showing this one, so a later retry has one
            // ready.
            ADS.RequestRewardBasedVideo();
        }
        else                                    //Если видео не готово, нас просят проверить интернет и бд видго догружается
        {
            NoWiFi.Play("WiFiShow");
            ADS.RequestRewardBasedVideo();
        }
    }
    public void ReloadAfterRV()//вызывает функцию - перегрузить после того как видео было просмотренно, "Reload" теперь бесплатен
    {
        Debug.Log("reload AfterVideo");
        // The static NoOtnimCrystals is set so the next scene does not charge crystals for this
        // reload.
        Menu.NoOtnimCrystals = true;
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
        Time.timeScale = 1;
        SM.FreezSounds(false);
        ZatemnenieAnim.gameObject.SetActive(true);
        ZatemnenieAnim.Play("Closed");
        // Blocks ReloadLevelGame from starting a second reload while this one is pending.
        DeactButton = true;
        Invoke("ReloadLevel", 1);
    }
    /// <summary>
    /// ForNextLevel is 0 to retry the current level and 1 to go on to the next one. So
    /// LevelInProcess + ForNextLevel is the level that will be played.
    /// </summary>
    public void ReloadLevelGame(int ForNextLevel)//вызывает анимацию затемнения и перезагрузку уровня
    {
        ADS = GameObject.FindGameObjectWithTag("Ads").GetComponent<Ads>();
        // Starts loading an interstitial early so one may be ready if this press has to show it.
        if(!ADS.interstitialAd.IsLoaded())
        {
            ADS.RequestRegularAd();
        }
        // DeactButton stays true until the scene reloads, so repeated taps cannot charge twice or
        // schedule a second reload.
        if (DeactButton == false)
        {
            if(ForNextLevel == 1)
            {
                // ReloadLevel reads NextLevelBool to add 1 to LevelInProcess; it is cleared when
                // the crystals fall short, so a later retry stays on this level.
                NextLevelBool = true;
            }
            // Levels 1 and 2 are free. They only count toward the ad cap.
            if (PlayerPrefs.GetInt("LevelInProcess") + ForNextLevel == 1 || PlayerPrefs.GetInt("LevelInProcess") + ForNextLevel == 2)//процесс без рекламы, если ЭТО 1 или 2 уровень
            {
                // NumberShowADS counts reloads since the last ad. Once it reaches AdsInt, unless
                // NoAds is bought, the next reload shows an interstitial and the count goes back
                // to 0.
                if (PlayerPrefs.GetInt("NoAds") == 1 || PlayerPrefs.GetInt("NumberShowADS") < AdsInt)
                {
                    Menu.NoOtnimCrystals = true;
                    SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
                    Time.timeScale = 1;
                    SM.FreezSounds(false);
                    PlayerPrefs.SetInt("NumberShowADS", PlayerPrefs.GetInt("NumberShowADS") + 1);
                    DeactButton = true;
                    Zatemnen();//воспроизводит анимацию затемнения
                    Invoke("ReloadLevel", 0.5f);
                    return;
                }
                else
                {
                    // The same condition as the outer if, so it always holds here.
                    if (PlayerPrefs.GetInt("LevelInProcess") + ForNextLevel == 1 || PlayerPrefs.GetInt("LevelInProcess") + ForNextLevel == 2)
                    {
                        Menu.NoOtnimCrystals = true;
                        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
                        Time.timeScale = 1;
                        SM.FreezSounds(false);
                        DeactButton = true;
                        Zatemnen();
                        if (ADS.interstitialAd.IsLoaded())
                        {
                            ADS.ShowRegularAd();                               //По истечению определенного количества перегрузок, 
                            PlayerPrefs.SetInt("NumberShowADS", 0);            //показывается реклама вместо положенной перегрузки
                            ADS.RequestRegularAd();
                            Invoke("ReloadLevel", 0.5f);
                        }
                        else                                                   //В случае отсуствия интернета или его не загрузки, 
                        {                                                      //на экране объявлений отображается то что нет интернета (анимация)
                            NoWiFi.Play("WiFiShow");
                            // With no ad loaded, the no-internet message shows, then the fade at 2
                            // s and the reload at 3 s. The ad counter is not reset, so the next
                            // reload tries again.
                            Invoker.InvokeDelayed(new Invokable(Zatemnen), 2);
                            ADS.RequestRegularAd();
                            Invoke("ReloadLevel", 3);
                        }
                    }
                }
            }
            else
            {
                // Cost in crystals: 3 to go to the next level, 3 to retry level 36, and 1 for any
                // other retry.
                int ReloadPrice = 0;
                if (ForNextLevel == 1)                                          //Переход на следующий уровень стоит 3 кристалла
                {
                    ReloadPrice = 3;
                }
                else
                {
                    if(PlayerPrefs.GetInt("LevelInProcess") + ForNextLevel == 36)
                    {
                        ReloadPrice = 3;
                    }
                    else
                    {
                        ReloadPrice = 1;                                        //Перегрузка уровня стоит 1 кристалл
                    }
                }
                // Crystals are taken only when the balance covers the price, so the saved count
                // never goes below zero.
                if (PlayerPrefs.GetInt("Crystals") >= ReloadPrice)//если кристаллов хватает
                {
                    Menu.NoOtnimCrystals = true;
                    if (PlayerPrefs.GetInt("NoAds") == 1 || PlayerPrefs.GetInt("NumberShowADS") < AdsInt)
                    {
                        // Crystals are taken at once, but the scene reloads 2 s later after the
                        // fade at 1 s, which leaves time for the minus animation.
                        PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") - ReloadPrice);
                        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
                        Time.timeScale = 1;
                        SM.FreezSounds(false);
                        PlayerPrefs.SetInt("NumberShowADS", PlayerPrefs.GetInt("NumberShowADS") + 1);
                        DeactButton = true;
                        Invoke("Zatemnen", 1);
                        Invoke("ReloadLevel", 2);
                        if (NextLevelBool)//Анимация указывающая сколько кристалов ушло
                        {
                            AnimMinus3.Play("Play");
                        }
                        else
                        {
                            AnimMinus1.Play("Play");
                            AnimMinus1Pause.Play("Play");
                        }
                    }
                    else
                    {
                        // Here too the crystals are taken before the ad is checked, so the charge
                        // stands even when no ad can be shown.
                        PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") - ReloadPrice);
                        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
                        Time.timeScale = 1;
                        SM.FreezSounds(false);
                        DeactButton = true;
                        if (ADS.interstitialAd.IsLoaded())
                        {
                            ADS.ShowRegularAd();
                            PlayerPrefs.SetInt("NumberShowADS", 0);
                            ADS.RequestRegularAd();
                            Invoke("Zatemnen", 0.5f);
                            Invoke("ReloadLevel", 1);
                            if (NextLevelBool)//Анимация указывающая сколько кристалов ушло
                            {
                                AnimMinus3.Play("Play");
                            }
                            else
                            {
                                AnimMinus1.Play("Play");
                                AnimMinus1Pause.Play("Play");
                            }
                            
                        }
                        else
                        {
                            NoWiFi.Play("WiFiShow");
                            ADS.RequestRegularAd();
                            Invoker.InvokeDelayed(new Invokable(Zatemnen), 1.5f);
                            Invoke("ReloadLevel", 2);
                        }
                    }
                }
                else//Если не хватает кристаллов
                {
                    NoCrystalls.SetActive(true);//Активируем плашку не хватающую кристаллов
                    NextLevelBool = false;
                    // Enables the Image on the dialog parent so it catches clicks meant for the
                    // menu underneath.
                    RoditelDialogWindow.enabled = true;//Включаем компонент "Image" у родителя диалогового окна, что бы не нажать что то из первого слоя(UI menu)
                }
            }
        }
    }
    void Zatemnen()
    {
        ZatemnenieAnim.gameObject.SetActive(true);
        ZatemnenieAnim.Play("Closed");
    }
    /// <summary>
    /// Runs after the fade, through Invoke. It saves which level to start and reloads the scene.
    /// </summary>
    void ReloadLevel()
    {
        if (NextLevelBool)
        {
            // LevelInProcess is raised here, after the crystals were charged, so the new value is
            // what the next scene starts.
            PlayerPrefs.SetInt("LevelInProcess", PlayerPrefs.GetInt("LevelInProcess") + 1);// Количество игры +1 = перехожу на следующий уровень
        }
        #region AnalyticsPlayingInLevels
        // A non-negative ReloadLevel tells the reloaded scene to go straight into that level,
        // unlike -1 for the menu and -2 for a new game.
        PlayerPrefs.SetInt("ReloadLevel", PlayerPrefs.GetInt("LevelInProcess"));
        // Counts starts of levels that do not yet have three triangles, for analytics.
        if (PlayerPrefs.GetInt("Level" + PlayerPrefs.GetInt("LevelInProcess")) != 3)                                                                    //Записывает количество сыгранных уровней < 3 треугольников
        {                                                                                                                                               //В дальнейшем отсылается в firebase(послеигровой урок)
            PlayerPrefs.SetInt("AllPlayingsNoThreeTriangles", PlayerPrefs.GetInt("AllPlayingsNoThreeTriangles") + 1);
        }
        #endregion  
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);//Перегрузка уровня
    }
    /// <summary>
    /// Called by name from Results through Invoke.
    /// </summary>
    void Anim0()//Меняем визуально треугольник на определенный уровень по очереди, в зависимости как прошел уровень
    {
        Triangles[0].Play("Play");
    }
    void Anim1()
    {
        Triangles[1].Play("Play");
    }
    void Anim2()
    {
        Triangles[2].Play("Play");
    }
}
