using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings screen: keeps menu and in-game volume sliders in step, writes volumes and language to
/// PlayerPrefs and builds the language name list.
/// </summary>
public class Settings : MonoBehaviour {


    public Slider MusicSlider;//Слайдер громкости музыки
    public Slider SoundSlider;//Слайдер громкости звуков
    
    public Slider MusicSliderInGame;//Слайдер громкости музыки
    public Slider SoundSliderInGame;//Слайдер громкости звуков

    private SoundManager Manager;



    public GameObject RoditelAllText;//Родительский объект к которму привязаны все тексты существующие с меню

    [Tooltip("Для каждого языка можно сипользовать свои шрифт")]
    public Font[] FontForLanguage;

    private LanguageToText[] AllTextComponents; //Все гейм объекты с языком

    [Tooltip("Названия для всех языков в игре по очередности, так будет язык отображаться в настройках")]
    public string[] NameAllLanguage;
    public GameObject NameForTextLang;//Объект для создания пола названий языка
    public GameObject Roditel;//Родитель для названий языков

    [HideInInspector]
    public Text[] AllNames;//Все созданные названия языков
    private bool FreezeSelectedLang;//Необходимая задержка для смены языка
    private void Start()
    {

        // Requires a SoundManager object tagged VolumeManager in the scene by Start; without it
        // this line throws.
        Manager = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();//Находим менеджер музыки и звуков

        // Присваиваем начальные настойки настроек
        MusicSlider.value = PlayerPrefs.GetFloat("VolumeMusic");
        SoundSlider.value = PlayerPrefs.GetFloat("VolumeSounds");
        MusicSliderInGame.value = PlayerPrefs.GetFloat("VolumeMusic");
        SoundSliderInGame.value = PlayerPrefs.GetFloat("VolumeSounds");
        // Only the menu sliders are handed to the manager, so its volume methods always read the
        // menu slider values.
        Manager.SliderMusic = MusicSlider;//В менеджере звуков так же задаем слайдер
        Manager.SliderSounds = SoundSlider;


        // The true argument also collects inactive texts, so hidden panels get translated too.
        AllTextComponents = RoditelAllText.GetComponentsInChildren<LanguageToText>(true); // Присваиваем массиву все тексты созданные в игре

        // The saved index is used directly to pick a font, so it must be less than
        // FontForLanguage.Length.
        AcceptedLanguage(PlayerPrefs.GetInt("NumberLanguage")); // Указываем выбранный язык с PlayerPrefs

        //Создаем все объекты для всех языков
        for (int i = 0; i < NameAllLanguage.Length; i++)
        {
            GameObject Go = Instantiate(NameForTextLang);//Создаем объект для языка
            Go.transform.SetParent(Roditel.transform);//Делаем ему родителя 
            Go.transform.localScale = new Vector3(1, 1, 1);//Задаем размер
            Go.transform.position = new Vector3(NameForTextLang.transform.position.x + 500, NameForTextLang.transform.position.y, NameForTextLang.transform.position.z);//И ставим в нужную позицию
            Go.GetComponent<Text>().text = NameAllLanguage[i];//Текст названия языка
            Go.GetComponent<Text>().font = FontForLanguage[i];//Шрифт для данного языка
        }

        // The template is destroyed only at the end of the frame, which is why the search for
        // names is delayed.
        Destroy(NameForTextLang);//Удаляем объект от которого создавали все названия языков

        // Delayed so the destroyed template is gone and no longer counted among the language
        // names.
        Invoke("FindAllText", 0.1f);//Задержка для поисва всех текстов

    }

    private void FindAllText()
    {

        AllNames = Roditel.GetComponentsInChildren<Text>(true);//Ищем все тексты существующие

    }


    public void ChangeLang(bool Next)//Проигрыв анимации для разной смены языка
    {

        if (!FreezeSelectedLang)
        {

            FreezeSelectedLang = true;

            // Blocks repeated presses for 0.4 seconds so the open and close animations do not
            // overlap.
            Invoke("AllowChange", 0.4f);//Задержка между повторным нажатием на смену языка для того, чтобы анимации не перилоажись

            // Child order must match the language order, since the saved index selects the element
            // here.
            Text[] All = Roditel.GetComponentsInChildren<Text>();//Все названия языков


            if (Next)
            {

                //Если смена вправо, то подключаем анимацию движения элементов вправо

                All[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("Closed");

                // Moving right wraps from the last language to index 0; moving left below wraps to
                // the last.
                if (PlayerPrefs.GetInt("NumberLanguage") < All.Length - 1)
                {

                    PlayerPrefs.SetInt("NumberLanguage", PlayerPrefs.GetInt("NumberLanguage") + 1);


                    All[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("Open");

                }

                else
                {

                    PlayerPrefs.SetInt("NumberLanguage", 0);


                    All[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("Open");

                }

                AcceptedLanguage(PlayerPrefs.GetInt("NumberLanguage"));

            }
            else
            {
                //А иначе влево если переработка массива влево


                All[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("ClosedRevers");

                if (PlayerPrefs.GetInt("NumberLanguage") > 0)
                {

                    PlayerPrefs.SetInt("NumberLanguage", PlayerPrefs.GetInt("NumberLanguage") - 1);


                    All[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("OpenRevers");

                }

                else
                {

                    PlayerPrefs.SetInt("NumberLanguage", All.Length - 1);

      
                    
                    All[PlayerPrefs.GetInt("NumberLanguage")].GetComponent<Animator>().Play("OpenRevers");

                }

                AcceptedLanguage(PlayerPrefs.GetInt("NumberLanguage"));

            }




        }
    }


    void AllowChange()
    {

        FreezeSelectedLang = false;

    }



    public void AcceptedLanguage(int NumberLanguage)
    {
       
      for(int i = 0; i < AllTextComponents.Length; i++)
        {

            // Every text gets the font with the same index as the language.
            AllTextComponents[i].ChangeLanguage(NumberLanguage, FontForLanguage[NumberLanguage]);


        }

    }


    public void ChangeMusicVolume(bool InGame)
    {
        // The manager reads the menu slider, so the in-game value is copied over below; with an
        // in-game change the manager still sees the old menu value on this call.
        Manager.MaxVolumeMusic();//вызываем метод максимальной громкости с соответствующим слайдером

        if (InGame)//Когда в игре, то в меню говим ползунок установить на тоже значение, а иначе в игре ставим на тоже значение
        {
            MusicSlider.value = MusicSliderInGame.value;
        }
        else
        {
            MusicSliderInGame.value = MusicSlider.value;
        }
    }

    public void ChangeSoundVolume(bool InGame)
    {

        Manager.MaxVolumeSounds(); //вызываем метод максимальной громкости с соответствующим слайдером

        if (InGame)//Когда в игре, то в меню говим ползунок установить на тоже значение, а иначе в игре ставим на тоже значение)
        {
            SoundSlider.value = SoundSliderInGame.value;
        }
        else
        {
            SoundSliderInGame.value = SoundSlider.value;
        }
    }


}
