using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Skin selection screen. Skin 0 is always free, skin 1 is bought with coins, and skin 2 is bought
/// for real money through Purchaser20.
/// </summary>
public class SelectedSkin : MonoBehaviour
{
    public Text Opisanie;                           //Текст Описание, предметов
    public Image[] ToggleSkins;                     //Модели скинов
    public PlayerController PC;                     //Для смены скина
    public Menu MenuScr;                            //Меню скрипт
    private int NumberBuySkin;                      //Тот или иной номер скина по порядку 1
    [Tooltip("Цена скина который продается за монетки")]public int PriceMoneySkin;//Цена за монеты
    public GameObject ButtonBuySkinMoney;   //Кнопка купить скин
    public GameObject ButtonBuySkinReal;   //Кнопка купить скин
    public GameObject PriceSkinMoneyGo;             //Цена
    public GameObject PriceSkinRealGo;             //Цена
    public Text PriceMoneySkinTetx;                 //Текст цена
    private Purchaser20 Pur;
    //Тексты описаний скинов
    [Tooltip("В каждом массиве хранится текст для описания отдельного скина на всех языках"), TextArea] public string[] LanguagesSkinOne;
    [Tooltip("В каждом массиве хранится текст для описания отдельного скина на всех языках"), TextArea] public string[] LanguagesSkinTwo;
    [Tooltip("В каждом массиве хранится текст для описания отдельного скина на всех языках"), TextArea] public string[] LanguagesSkinThree;
    private Analytics FireBaseAnalytics;

    // Start is called before the first frame update
    void Start()
    {
        // The scene needs objects tagged "Pur" and "Analytics", or these lookups throw.
        Pur = GameObject.FindGameObjectWithTag("Pur").GetComponent<Purchaser20>();
        PriceMoneySkinTetx.text = PriceMoneySkin.ToString();
        FireBaseAnalytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<Analytics>();
    }

    /// <summary>
    /// Hides the buy buttons for skins already owned, then applies the saved skin again. It is
    /// called after a purchase and when the screen is opened.
    /// </summary>
    public void Refrash()//Отвечает за состояние двух объектов когда покупается версия
    {
        if (PlayerPrefs.GetInt("BuyTwoSkin") == 1)
        {
            ButtonBuySkinMoney.SetActive(false);
            PriceSkinMoneyGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt("BuyThreeSkin") == 1)
        {
            ButtonBuySkinReal.SetActive(false);
            PriceSkinRealGo.SetActive(false);
        }

        SelectedSkinVoid(PlayerPrefs.GetInt("NumberUsedPlayer"));//Присваивает для описания текст из массива скинов, по очереди
    }
    /// <summary>
    /// Language numbers index the description arrays directly, so each array needs an entry for
    /// every language. Skin numbers other than 0 to 2 leave the text as it is.
    /// </summary>
    public void OpisanieForSelectedSkin(int NumberUsedSkin)//Текст описания выбранного скина
    {
        if (NumberUsedSkin == 0)
        {
            Opisanie.text = LanguagesSkinOne[PlayerPrefs.GetInt("NumberLanguage")];
        }
        else if (NumberUsedSkin == 1)
        {
            Opisanie.text = LanguagesSkinTwo[PlayerPrefs.GetInt("NumberLanguage")];
        }
        else if (NumberUsedSkin == 2)
        {
            Opisanie.text = LanguagesSkinThree[PlayerPrefs.GetInt("NumberLanguage")];
        }
    }

    /// <summary>
    /// Equips an owned skin. For a skin not yet owned it opens the purchase confirmation and
    /// remembers which skin for OtvetVoid.
    /// </summary>
    public void SelectedSkinVoid(int NumberSkin)
    {
        if (NumberSkin == 0)
        {
            PlayerPrefs.SetInt("NumberUsedPlayer", NumberSkin);                 //Меняем скин
            // Awake is called by hand so PlayerController reads the new NumberUsedPlayer right
            // away.
            PC.Awake();                                                         //Обновление скрипта Player контроллер
            OpisanieForSelectedSkin(NumberSkin);                                //Выбранный скин, это его описание
            ToggleSkins[0].enabled = true;                                      //Активация модуля = модель видна
            ToggleSkins[1].enabled = false;                                     //Деактивация модуля = модель невидна
            ToggleSkins[2].enabled = false;                                     //Деактивация модуля = модель невидна
        }
        else if (NumberSkin == 1)
        {
            if (PlayerPrefs.GetInt("BuyTwoSkin") == 1)
            {
                PlayerPrefs.SetInt("NumberUsedPlayer", NumberSkin);             //то же самое что и первый оператор "if" , только делаем  
                PC.Awake();                                                     //скин номер 1
                OpisanieForSelectedSkin(NumberSkin);
                ToggleSkins[0].enabled = false;
                ToggleSkins[1].enabled = true;
                ToggleSkins[2].enabled = false;
            }
            else
            {
                gameObject.GetComponent<Animator>().Play("BuyOpen");//Показываем компонент подтверждения и монеток
                // NoAction stays true until ActUpr or BuyCoins clears it after the dialog closes.
                MenuScr.NoAction = true;                            //Запрещаем все действия на экране, до закрытия подтверждения
                NumberBuySkin = 1;                                  //Номеру покупаемого скина присваем 1
            }
        }
        else if (NumberSkin == 2)
        {
            if (PlayerPrefs.GetInt("BuyThreeSkin") == 1)
            {
                PlayerPrefs.SetInt("NumberUsedPlayer", NumberSkin);                 //То же самое что и первый оператор "if" , только делаем  
                PC.Awake();                                                         //скин номер 2
                OpisanieForSelectedSkin(NumberSkin);
                ToggleSkins[0].enabled = false;
                ToggleSkins[1].enabled = false;
                ToggleSkins[2].enabled = true;
            }
            else
            {
                gameObject.GetComponent<Animator>().Play("BuyOpen");//Показываем компонент подтверждения и монеток
                MenuScr.NoAction = true;                            //Запрещаем все действия на экране, до закрытия подтверждения
                NumberBuySkin = 2;                                  //Номеру покупаемого скина присваем 2
            }
        }
    }
    /// <summary>
    /// Otvet must be exactly "Yes" or "No", as set on the button events. Any other value does
    /// nothing, and NoAction stays set.
    /// </summary>
    public void OtvetVoid(string Otvet)//При нажатии покупки мы отсылаем да или нет
    {
        if (Otvet == "No")//При нет компонент отключается и можно жать на кнопки
        {
            gameObject.GetComponent<Animator>().Play("BuyClosed");
            Invoker.InvokeDelayed(new Invokable(ActUpr), 0.5f);

        }
        else if (Otvet == "Yes")
        {
  
            if (NumberBuySkin == 1)             //Если мы покупаем за монеты этот скин           
            {
                // The ownership flag is saved before the coins are taken. Both are written with no
                // save in between.
                if (PlayerPrefs.GetInt("Coins") >= PriceMoneySkin)
                {
                    PlayerPrefs.SetInt("BuyTwoSkin", 1);    //Фиксация
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - PriceMoneySkin);  //Отнимание монет
                    MenuScr.CoinsMenuText.text = PlayerPrefs.GetInt("Coins").ToString();        //В меню
                    MenuScr.CoinsInGameText.text = PlayerPrefs.GetInt("Coins").ToString();      //И в игре(если ты покупал в перерыве) на этом обновляются монеты 
                    ButtonBuySkinMoney.SetActive(false);            //Отключаем цены и кнопки покупки монетками
                    PriceSkinMoneyGo.SetActive(false);
                    // Equips the skin only after BuyTwoSkin is set, or SelectedSkinVoid would open
                    // the buy dialog again.
                    SelectedSkinVoid(1);                            //И вызов метода выбора скина типа "1", (т.к версия уже куплена).
                    gameObject.GetComponent<Animator>().Play("BuyClosed");  //Закрыли подтверждение
                    Invoker.InvokeDelayed(new Invokable(ActUpr), 0.5f);     //Спустя 0.5 секунд активируем кнопки в перерыве
                    FireBaseAnalytics.AnalyticsBuyMoneySkin();              //Аналитика
                    // The local flag is set before sign-in is checked, so the achievement is never
                    // sent if the player was signed out when buying.
                    if (PlayerPrefs.GetInt("AcceptAchievementTwoSkin") != 1)//Отсылаем достижения
                    {
                        PlayerPrefs.SetInt("AcceptAchievementTwoSkin", 1);
                        if (SA.CrossPlatform.GameServices.UM_GameService.SignInClient.PlayerInfo.State == SA.CrossPlatform.GameServices.UM_PlayerState.SignedIn)
                        {
                            string achievementsId = "ACHIEVEMENT_ID_SECOND_SKIN";
                            SA.CrossPlatform.GameServices.UM_GameService.AchievementsClient.Unlock(achievementsId, (result) =>
                            {
                                if (result.IsSucceeded)
                                {
                                    return;
                                }
                            });
                        }
                    }
                }
                else//Если не хватает монет обновляем компоненты цен и активируем магазин монеток
                {
                    gameObject.GetComponent<Animator>().Play("BuyClosed");
                    Invoker.InvokeDelayed(new Invokable(BuyCoins), 0.5f);
                }
            }
            else if (NumberBuySkin == 2)
            {
                // The dialog stays open and NoAction stays set here. Closing them is left to the
                // purchase flow.
                Pur.BuyThreeSkin();//вызывается из purchase
            }
        }
    }
    void ActUpr()//Активируем все действия в перерыве
    {
        MenuScr.NoAction = false;
    }
    /// <summary>
    /// Opens the "not enough coins" window, and enables the parent Image so clicks do not reach the
    /// menu behind it.
    /// </summary>
    void BuyCoins()//Открываем окно нехватки монет
    {
        MenuScr.NoAction = false;
        MenuScr.RoditelThisWindows.GetComponent<Image>().enabled = true;
        MenuScr.WindowNoMoney.SetActive(true);
    }
}
