using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Persistent music and sound manager: fades music out, switches tracks and fades in, keeps a short
/// history of tracks and fades the engine sound.
/// </summary>
public class SoundManager : MonoBehaviour
{

    public AudioClip[] AllMusic;//Музыка игры, после окончания текущей мелодии выбирается случайная из этого списка
    public AudioClip NeedMusic;//Музыка которая должна будет проигарда после окночания проигринаия текущей музыки и смены параметра громокости

    [Tooltip("Музыка для окна при пересечении финиша и при окончании времени")]
    public AudioClip MusicWin;
    [Tooltip("Музыка для окна при пересечении финиша и при окончании времени")]
    public AudioClip MusicLose;
    [Tooltip("Звук который будет воспроизводиться при нажатии на кнопку выбора уровня для игры")]
    public AudioClip MusicButtonLevel;
    [Tooltip("Звук для сбора монеток")]
    public AudioClip SoundMoney;
    [Tooltip("Музыка для выдачи подарка")]
    public AudioClip SoundForGift;
    [Tooltip("Звук который будет звучать при получении скрытого подарка для получения которого нужно вовремя нажать на наэкранную кнопку")]
    public AudioClip SoundReceivingGiftInGame;

    [Space(10)]

    public AudioSource AudioSourceMusic;//Звковой источник для происведения музыки
    public AudioSource SoundMotorPlayer; // Источник для звука двигателя игрока
    public AudioSource SoundUskorenijaPlayer;//Источник для звука ускорения игрока
    public AudioSource SoundToWall;
    public AudioSource[] AudioSourceSounds;//Источник для всех звуков кроме мелодий в игре
    /// <summary>
    /// Never assigned here, so it stays 0.
    /// </summary>
    private float SpeedAddingVolume;
    [HideInInspector]
    public bool ChangeMusicBool;//Изменить громкость и проиграть новую
    [HideInInspector]
    public bool AppedVolumeBool;//Добавляем громкость
    private float _volume;

    [Range(1.3f, 2f)]
    public float SpeedChangeVolume;//Скорость изменения громкости текущей мелодии, после затухания которой в сам источник выставится новая мелодия
    [HideInInspector]
    public Slider SliderMusic;//Полоска громкости музыки в менеджере для предыдущей или новой сцены если таковая имеется(Меню или игре в его настройках)
    [HideInInspector]
    public Slider SliderSounds;//Полоска громкости звуков в менеджере для предыдущей или новой сцены если таковая имеется(Меню или игре в его настройках)
    [HideInInspector]
    public Slider SliderMusicInGame;//Полоска громкости музыки в менеджере для предыдущей или новой сцены если таковая имеется(в игре)
    [HideInInspector]
    public Slider SliderSoundsInGame;//Полоска громкости звуков в менеджере для предыдущей или новой сцены если таковая имеется(в игре)



    [HideInInspector]
    public float MaxVolumeMotorPlayerInSettings;//Максимальный звук мотора, до которого плавно изменяется текущая громкость мотора
    [HideInInspector]
    public float UsedVolumeMotorPlayer;//Текущая громкость мотора
    [HideInInspector]
    public PlayerController PC;
    [HideInInspector]
    public AudioClip MotorPlayerClip;//Звук мотора выбранного скина


    private bool Motor;
    private bool Dob;
    private bool Ubr;


    /// <summary>
    /// A ring of five entries; TekNumberMusic points to the newest, and after the last slot writing
    /// wraps to slot 0.
    /// </summary>
    private AudioClip[] BackMusic = new AudioClip[5];//Предыдущие мелоди хранятся здесь по дефолту их 5
    /// <summary>
    /// Starts at 100 seconds so nothing triggers a track change before the first track has been
    /// set.
    /// </summary>
    private float LengthMusic = 100f; // Длина мелодии
    private int TekNumberMusic; // Номер текущей мелодии в массиве хранения мелодий
    private bool SavenewMusic;
    private float MaxVolumeMusicForSmena;

    void Start()
    {

        // Survives scene loads, so another SoundManager in a reloaded scene would run alongside
        // this one.
        DontDestroyOnLoad(gameObject);//Менеджер музыки сохранят при смене сцен

        // Starts silent so the first track fades in from zero.
        AudioSourceMusic.volume = 0f;//Отсутствие звука для последующего добавления музыки до максимального

        MaxVolumeMotorPlayerInSettings = PlayerPrefs.GetFloat("VolumeSounds");
        MaxVolumeMusicForSmena = PlayerPrefs.GetFloat("VolumeMusic");

        for (int i = 0; i < AudioSourceSounds.Length; i++)
        {
            AudioSourceSounds[i].volume = PlayerPrefs.GetFloat("VolumeSounds"); // Ставим громкость для звуков
        }

        // Starts the fade cycle; with a volume of 0 the fade-out ends on the next frame and the
        // first track begins.
        ChangeMusicVoid(true); // Запуск параметров муыкимного менеджера для того чтобы началась самая первая музыка в игре

    }


    public void MaxVolumeMusic()//Максимальный звук музыки
    {
        // Skipped while no slider has been assigned, such as before Settings.Start runs.
        if (SliderMusic)
        {

            PlayerPrefs.SetFloat("VolumeMusic", SliderMusic.value);//Задаем максимальную громкость музыки равной текущему положению ползунка
            MaxVolumeMusicForSmena = SliderMusic.value;
            AudioSourceMusic.volume = SliderMusic.value;
        }
    }

    public void MaxVolumeSounds()//Максимальный звук звуков
    {
        if (SliderSounds)
        {

            PlayerPrefs.SetFloat("VolumeSounds", SliderSounds.value);//Задаем максимальную громкость звуков равной текущему положению ползунка

            MaxVolumeMotorPlayerInSettings = SliderSounds.value; // Задаем максимальную громкость для звука мотора

            for (int i = 0; i < AudioSourceSounds.Length; i++)
            {
                AudioSourceSounds[i].volume = SliderSounds.value; // Задаем максимальную громкость для звуков
            }
        }
    }

    /// <summary>
    /// Begins a fade-out to 0, after which Update sets NeedMusic or a random track and fades back
    /// in; SaveMus controls whether the track is stored in history.
    /// </summary>
    public void ChangeMusicVoid(bool SaveMus)//Запуск смены громкости мелодии для того чтобы приятно воспроизвелась следующая мелодия
    {
        SavenewMusic = SaveMus;

        _volume = AudioSourceMusic.volume;//Текущее значение громкости музыки

        ChangeMusicBool = true;//Изменить громкость и проиграть новую
        AppedVolumeBool = false;//Убавить громкость а не добавить
    }

    public void MusicToWin()
    {
        NeedMusic = MusicWin;

        // Fades the engine sound out when the win music starts.
        PlaySoundMotorPlayer(false, true);

        ChangeMusicVoid(true);
    }

    public void MusicToLose()
    {
        NeedMusic = MusicLose;


        ChangeMusicVoid(true);
    }


    /// <summary>
    /// Uses the first idle source; when all sources are busy the clip is silently dropped.
    /// </summary>
    public void PlaySounds(AudioClip Clip)
    {
        for (int i = 0; i < AudioSourceSounds.Length; i++)
        {
             if(!AudioSourceSounds[i].isPlaying)
            {

                AudioSourceSounds[i].clip = Clip;
                AudioSourceSounds[i].Play();

                break;


            }

         
        }
    }


    //Проигрывания музыки двигателя
    public void PlaySoundMotorPlayer(bool Dobb, bool Ubrr)
    {

        SoundMotorPlayer.clip = MotorPlayerClip;


        // Restarts the clip from the beginning on every call.
        SoundMotorPlayer.Play();

        Motor = true;
        Dob = Dobb;
        Ubr = Ubrr;


    }




    /// <summary>
    /// Steps back one history slot, wrapping from 0 to the last slot; an empty slot holds null and
    /// Update then picks a random track.
    /// </summary>
    public void BackMusicTrack() // Возвращение к предыдущей мелодии
    {
        if (TekNumberMusic > 0)
        {

            //Если мелодии еще остались назад
            NeedMusic = BackMusic[TekNumberMusic - 1];
            TekNumberMusic -= 1;
            ChangeMusicVoid(false);

        }
        else
        {

            //Иначе ставим назад последнюю мелодию
            NeedMusic = BackMusic[BackMusic.Length - 1];
            TekNumberMusic = BackMusic.Length - 1;
            ChangeMusicVoid(false);
        }
    }

    public void FreezSounds(bool Freez)
    {

        if (Freez)
        {

            // A pitch of 0 holds playback in place, so sounds resume where they stopped when pitch
            // goes back to 1.
            SoundMotorPlayer.pitch = 0;
            SoundToWall.pitch = 0;
            SoundUskorenijaPlayer.pitch = 0;
            
            for (int i = 0; i < AudioSourceSounds.Length; i++)
            {
                AudioSourceSounds[i].pitch = 0; // Заморозка для звуков в игре
            }

        }
        else
        {
            

            SoundMotorPlayer.pitch = 1;
            SoundToWall.pitch = 1;
            SoundUskorenijaPlayer.pitch = 1;

            for (int i = 0; i < AudioSourceSounds.Length; i++)
            {
                AudioSourceSounds[i].pitch = 1; // Разморозка для звуков в игре
            }

        }

    }




    void Update()
    {

        if(Motor)
        {

            if (Dob) //Если решено увеличивать звук мотора
            {

                // Fades at the set maximum per second, so a full fade takes about 1 second at any
                // volume setting.
                UsedVolumeMotorPlayer = UsedVolumeMotorPlayer + (1f * MaxVolumeMotorPlayerInSettings) * Time.deltaTime;

                UsedVolumeMotorPlayer = Mathf.Clamp(UsedVolumeMotorPlayer, 0f, MaxVolumeMotorPlayerInSettings);  // Делаем плавное повышение звука мотора до максимального положения

                SoundMotorPlayer.volume = UsedVolumeMotorPlayer; // Задаем новую громкость для мотора

                // Dob has priority over Ubr when both are true, since the else-if checks Ubr only
                // when Dob is false.
                if (UsedVolumeMotorPlayer >= MaxVolumeMotorPlayerInSettings) // Если максимальный уровень звука мотора достигнут, то отмена изменения громкости
                {

                    UsedVolumeMotorPlayer = MaxVolumeMotorPlayerInSettings;

                    Dob = false;
                    Motor = false;
                }

            }

            else if (Ubr) // Иначе уменьшаем громкость мотора
            {

                UsedVolumeMotorPlayer = UsedVolumeMotorPlayer - (1f * MaxVolumeMotorPlayerInSettings) * Time.deltaTime;

                UsedVolumeMotorPlayer = Mathf.Clamp(UsedVolumeMotorPlayer, 0f, MaxVolumeMotorPlayerInSettings);  // Делаем плавное понижение звука мотора до нуля

                SoundMotorPlayer.volume = UsedVolumeMotorPlayer;// Задаем новую громкость для мотора

                if (UsedVolumeMotorPlayer <= 0f)
                {

                    UsedVolumeMotorPlayer = 0;

                    Ubr = false;
                    Motor = false;

                }
            }
        }

        if (ChangeMusicBool) // Если нужно сменить мелодию
        {

            if (!AppedVolumeBool)//Если требуется убавить громкость
            {

                // Unscaled time keeps fades running during pause with timeScale 0; speed 1.5 at
                // volume 0.8 drops 1.2 per second, about 0.67 s to silence.
                _volume = _volume - SpeedChangeVolume * Time.unscaledDeltaTime * MaxVolumeMusicForSmena;  // Плавное изменение громкости

                if (_volume <= 0f)//Если достигнуто значение равно 0 и громкость нужно добавлять
                {

                    _volume = 0f;
                    AudioSourceMusic.volume = _volume;

                    AppedVolumeBool = true; // Добавляем громкость мелодии при старте новой музыки


                    if (NeedMusic != null)//Если выбрана музыка для проигрывания (не случайная)
                    {

                        if (SavenewMusic)
                        {


                            if (TekNumberMusic + 1 < BackMusic.Length)// Сохраняем мелодию в массив предыдущих мелодий
                            {

                                TekNumberMusic += 1; // Добавляем мелодию в массив существующих
                                BackMusic[TekNumberMusic] = NeedMusic; // Задаем ее

                            }
                            else // Если массив предыдущих мелодий был закончен
                            {

                                BackMusic[0] = NeedMusic; // Сохраняем самую первую
                                TekNumberMusic = 0; // Номер мелодии ставим равной первому в очереди

                            }
                        }


                        AudioSourceMusic.clip = NeedMusic; //Устанавливаем выбранную мелодию

                        AudioSourceMusic.Play();//Проигрываем эту мелодию


                        // Ends 8 seconds early so the next fade starts before the clip runs out; a
                        // clip under 8 s triggers a change on the next frame.
                        LengthMusic = AudioSourceMusic.clip.length - 8f;//Задаем длинну текущей мелодии

                        NeedMusic = null; // Сбрасываем музыку для того, чтобы после окончания текущей мелодии проигралась следующая  по очереди мелодия

                    }
                    else//Если нужно воспроизвести рандомную музыку
                    {

                        // AllMusic must not be empty, otherwise indexing with 0 throws.
                        int Rnd = UnityEngine.Random.Range(0, AllMusic.Length);//Рандомизируем номер мелодии

                        if (SavenewMusic)
                        {

                            if (TekNumberMusic + 1 < BackMusic.Length)// Сохраняем мелодию в массив предыдущих мелодий
                            {

                                TekNumberMusic += 1; // Добавляем мелодию в массив существующих
                                BackMusic[TekNumberMusic] = AllMusic[Rnd]; // Задаем ее

                            }
                            else // Если массив предыдущих мелодий был закончен
                            {

                                BackMusic[0] = AllMusic[Rnd]; // Сохраняем самую первую
                                TekNumberMusic = 0; // Номер мелодии ставим равной первому в очереди

                            }

                        }

                        AudioSourceMusic.clip = AllMusic[Rnd]; //Устанавливаем случайную мелодию

                        AudioSourceMusic.Play();//Проигрываем эту мелодию

      

                        LengthMusic = AudioSourceMusic.clip.length - 8f;//Задаем длинну текущей мелодии


                    }

                }
                else//Иначе убавляем громкость дальше
                {

                    AudioSourceMusic.volume = _volume; // Задаем громкость

                }
            }

            else//Если громкость нужно добавить
            {

                _volume = _volume + SpeedChangeVolume * Time.unscaledDeltaTime * MaxVolumeMusicForSmena;  // Плавное изменение громкости

                // The fade-in target is the saved volume, read from PlayerPrefs every frame.
                if (_volume >= PlayerPrefs.GetFloat("VolumeMusic"))//Если достигнута сохраненная громкость музыки
                {

                    _volume = PlayerPrefs.GetFloat("VolumeMusic");//В данном случае ставим на последний параметр который был при запуске в настройках был при запуске игры. (Можно было поставить новый если бы в настройках была возможность ставить значение громкости до 1и, а затем выставлять уровень который сохраняется в PlayerPrefs)
                    AudioSourceMusic.volume = _volume; //Задаем громкость
                    AppedVolumeBool = false; // Убавить громкость а не добавить
                    ChangeMusicBool = false; // Изменить громкость и проиграть новую

                }
                else
                {

                    AudioSourceMusic.volume = _volume;  //Задаем громкость

                }

            }
           
        }

        else//Если текущая мелодия закончилась

        {
            

            // Counts down in unscaled time, so a pause does not stop the countdown though the clip
            // itself may pause.
            LengthMusic -= Time.unscaledDeltaTime;


            if (LengthMusic <= 0f)//Если длинна текущей мелодии достигнута(закончилась)
            {


                // 100 marks 'not found'; this fails if AllMusic has more than 100 entries.
                int Nam = 100;

                for (int i = 0; i < AllMusic.Length; i++)
                {

                    if (AllMusic[i] == AudioSourceMusic.clip)
                    {

                        Nam = i;
                        break;

                    }

                }

                // A clip not in AllMusic, such as the win or lose music, is replayed; a clip from
                // the list is followed by a random one.
                if (Nam == 100)
                {

                    NeedMusic = AudioSourceMusic.clip;
                    ChangeMusicVoid(true);

                }
                else
                {


                    ChangeMusicVoid(true);

                }

               

            }
        }

    }


}
