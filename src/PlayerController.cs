/*
 * Moves the player object each physics step along its up axis. The speed is base speed plus boost
 * minus a wall-hit slowdown. Awake copies the chosen skin's tuning, and Activation wires up the
 * sound manager, camera, rigidbody and beam objects. Button handlers and trigger or collision
 * callbacks mostly set shared flags, timers and the anchor position; FixedUpdate and Update act on
 * them every frame to turn toward a wall anchor, swing round a pivot, ease rotation back, fade
 * sounds and count health, combo and protection time. Damage runs through RespawnPlayer, whose
 * crash path chains DeactExplosionVoid, RespawnInPointVoid and ToPlay through Invoke, while
 * OkonchaniePovorota ends any pull, gate boost or pivot turn and re-arms the buttons.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// Expects an Animator, SpriteRenderer, BoxCollider and Rigidbody on the same object, fetched with
/// GetComponent in Awake and Activation.
/// </summary>
public class PlayerController : MonoBehaviour
{
    [Tooltip("Скорость движения вперед")]
    [Range(1f, 30f)]
    public float SpeedForward;
    [Tooltip("Скорость с учетом ускорения")]
    [Range(1f, 50f)]
    public float SpeedForwardUskorenie;
    [Tooltip("Скорость как быстро квадрат будет разгоняться до своей максимальной скорости вперед")]
    public float SpeedRazgonForward;
    [Tooltip("Скорость остановки притяжения к якорю после снятия якоря")]
    public float SpeedOstanovkaGravity;
    [Tooltip("Скорость выравнивания после поворота")]
    public float SpeedVyravnivanieVector;
    /// <summary>
    /// Degrees per second for the pivot swing, recomputed every Update frame while the beam holds
    /// the pivot.
    /// </summary>
    private float SpeedPovorota;
    [HideInInspector]
    public float UsedSpeedForward;
    /// <summary>
    /// Boost added on top of the base speed; grows while UskorenieBool is set, otherwise falls back
    /// to 0, and is capped at SpeedForwardUskorenie.
    /// </summary>
    private float UsedSpeedUskorenija;
    [Tooltip("Награда за подбор недосягаемой награды")]
    public int CoinsNotAvailabledGift;
    public Text Coins;
    public Text Crystals;
    public Text CoinsInMenu;
    public Text CrystalsInMenu;
    [Tooltip("Спустя какое время после взрыва произойдет телепортация в респаун")]
    public float TimeStartRespawn;
    [Tooltip("спустя какое время после подлета камеры к точке респауна активировать появление плеера через взрыв")]
    public float TimeContinuedPlaying;
    [Tooltip("Время после которого произвойдет самоуничтожение если где то застряли")]
    public float TimeAutoDestruction;
    [Tooltip("Скорость поворота к стене")]
    [Range(1f, 30f)]
    public float SpeedRotationToWall;
    [Tooltip("Максимальный угол поворота во время притяжения к стене")]
    [Range(10f, 80f)]
    public float MaxAngleRotationToWall;
    /// <summary>
    /// Pivot already swung around; while it equals PointOpora the wall buttons ignore the pivot and
    /// put the anchor at the view edge.
    /// </summary>
    public GameObject UsedPointOporaGO;
    private float UsedAngleRotationToWall;
    /// <summary>
    /// While one of these is set, each physics step turns the player by plus (left) or minus
    /// (right) SpeedRotationToWall degrees within the angle limit and redraws the beam.
    /// </summary>
    private bool GravityLeftBool;
    private bool GravityRightBool;
    /// <summary>
    /// Set while the beam holds the pivot; Update swings the player only while this and PovorotBool
    /// are both set.
    /// </summary>
    private bool GravityPointOpora;
    [HideInInspector]
    public bool VyravnivanieVectorBool;
    [HideInInspector]
    public bool VyravnivanieInFinish;
    [HideInInspector]
    public bool VyravnivaniePeredTurnBool;
    public Animator[] AnimationButtonUpr;
    [Tooltip("Эти значения меняются при смене направления дороги из триггера перед поворотом, с помощью их мы высчитываем угол для броска якоря")]
    public Transform UpPoint;
    [Tooltip("Эти значения меняются при смене направления дороги из триггера перед поворотом, с помощью их мы высчитываем угол для броска якоря")]
    public Transform DownPoint;
    [Tooltip("Эти значения меняются при смене направления дороги из триггера перед поворотом, с помощью их мы высчитываем угол для броска якоря")]
    public Transform LeftPoint;
    [Tooltip("Эти значения меняются при смене направления дороги из триггера перед поворотом, с помощью их мы высчитываем угол для броска якоря")]
    public Transform RightPoint;
    /// <summary>
    /// Only x is read when the road runs Up or Down, and only y when it runs Left or Right.
    /// </summary>
    public Vector2 LeftWallForAnchor;
    public Vector2 RightWallForAnchor;
    public Transform TargetAnchor;
    public GameObject PointOpora;
    public Transform VyravnivanieVector;
    [HideInInspector]
    public Transform VyravnivanieVectorPeredTurn;
    [HideInInspector]
    public float NapravleniePovorota;
    /// <summary>
    /// Distance to the pivot, measured once per turn on the first Update frame of PovorotBool after
    /// DlinnaKanataBool was cleared.
    /// </summary>
    private float DlinnaKanatFloat;
    [HideInInspector]
    public bool DlinnaKanataBool;
    /// <summary>
    /// Set once the rope length is measured; OkonchaniePovorota marks the pivot as used and ends
    /// PovorotBool only while this is set.
    /// </summary>
    private bool DeactPointOpora;
    [HideInInspector]
    public bool PovorotBool;
    /// <summary>
    /// Compared with "Up", "Left", "Down" and "Right" in the button handlers; any other value sets
    /// no pull flag, but the anchor is still shown and the beam drawn.
    /// </summary>
    public string NapravlenieString;
    public bool UskorenieBool;
    public Transform LeftSideButton;
    public Transform RightSideButton;
    [HideInInspector]
    public int NewAngleLeft;
    [HideInInspector]
    public int NewAngleRight;
    [HideInInspector]
    public bool NewAngleBool;
    private Rigidbody rb;
    public LayerMask MaskRaycastWall;
    /// <summary>
    /// True while the side-hit slowdown runs; a second side hit during it still costs health but
    /// does not restart the slowdown.
    /// </summary>
    private bool ZamedlenieBool;
    [Tooltip("Сила замедления скорости при столкновении со стеной. 0 = без замедления, 1 = полная остановка")]
    [Range(0.1f, 1f)]
    public float SilaZamedlenija;
    [Tooltip("Время замедленного движения после столкновения со стеной")]
    public float TimeZamedlenija;
    /// <summary>
    /// Speed subtracted from the velocity each physics step; Update ramps it up and back down.
    /// </summary>
    private float UsedSilaZamedlenija;
    private float UsedTimeZamedlenija;
    /// <summary>
    /// Set by a side hit. While either flag is set both wall buttons are ignored, until Update
    /// clears the flag after TimeShift seconds.
    /// </summary>
    private bool ShiftLeftBool;
    private bool ShiftRightBool;
    public Transform RespawnPoint;
    [HideInInspector]
    public float Helth;
    public float UsedHelth;
    public Text HelthText;
    [Tooltip("Сколько будет сниматься энергии за столкновение со стеной боком куба")]
    public int HelthSidesDamage;
    [Tooltip("Сколько будет сниматься энергии при столкновении фейсом куба со стеной")]
    public int HelthForwardDamage;
    [HideInInspector]
    public Transform PointGravityGate;
    public GameObject ButtonActivateGravityGate;
    [HideInInspector]
    public bool GravityGateAllowedBool;
    [HideInInspector]
    public bool GravityGateBool;
    [HideInInspector]
    public GameObject NotAvailableGiftGo;
    [HideInInspector]
    public bool NotAvailableGiftBool;
    public Animator NotAvailableGiftButton;
    public Animator RoditelCamera;
    public bool FinishBool;
    public bool DovodkaCameryBool;
    private ProCamera2D ProCamera;
    [HideInInspector]
    public Vector2 PosEndPoint;
    [HideInInspector]
    public Vector2 UsedPointStop;
    public Transform CameraTr;
    [HideInInspector]
    public string Napravlenie;



    private BoxCollider MyCollider;

    [Space(20)]
    [Tooltip("Время между анимациями кнопок Play и Shop в окне меню")]
    public float TimeAnimationButtonPlay;
    [Tooltip("размещаем точку слежения камеры позади куба, чтобы больше пространства освободилось для боя")]
    public Animator PointTargetCameraForBoss;
    [HideInInspector]
    public float UsedSizeCamera;
    [HideInInspector]
    public float NewSizeCamera;
    [HideInInspector]
    public bool SmenaSizeBool;
    private Camera Cam;
    public float MaxSizeCamera;
    public float MinSizeCamera;
    [Tooltip("как быстро будет лететь камера к эффекту финиша")]
    [Range(0.1f, 1f)]
    public float SpeedCameraToFinish;
    public Transform CoinsToUI;

    public CameraToPlayer CamToPlayer;

    [HideInInspector]
    public bool OstanovkaBool;
    public GameObject ResultsGame;

    /// <summary>
    /// Starts at 0 and is set to 15 only by ToFinish; it is the target of the OstanovkaBool
    /// slowdown.
    /// </summary>
    private float FinishSpeed;

    public SpecificationsSkin[] AllSpecSkins;

    public bool DontTurnButton;
    [HideInInspector]
    public Animator PlayerAnimator;
    [HideInInspector]
    public bool BreckSpeed;
    [HideInInspector]
    public bool AutoDestruction;
    /// <summary>
    /// Seconds spent below speed 1 while AutoDestruction is on; any faster frame resets it.
    /// </summary>
    private float UsedTimeAutoDestruction;

    public Image ImgLeftButton;
    public Image ImgRightButton;
    [Tooltip("Спрайты для состояния кнопок притяжения к стенам в нажатом состоянии и не нажатом")]
    public Sprite LeftUp;
    [Tooltip("Спрайты для состояния кнопок притяжения к стенам в нажатом состоянии и не нажатом")]
    public Sprite RightUp;
    [Tooltip("Спрайты для состояния кнопок притяжения к стенам в нажатом состоянии и не нажатом")]
    public Sprite LeftDown;
    [Tooltip("Спрайты для состояния кнопок притяжения к стенам в нажатом состоянии и не нажатом")]
    public Sprite RightDown;

    [HideInInspector]
    public SoundManager SM;
    [Tooltip("звуки для взрыва и восстановления в точке респавна")]
    public AudioClip SoundDamageForward;
    [Tooltip("звуки для взрыва и восстановления в точке респавна")]
    public AudioClip SoundDamageSide;
    [Tooltip("звуки для взрыва и восстановления в точке респавна")]
    public AudioClip SoundRestore;
    [Tooltip("звуки для взрыва и восстановления в точке респавна")]
    public AudioClip SoundForUskorenia;
    [Tooltip("Звук для луча во время притяжения к стенке")]
    public AudioClip SoundToWall;
    [HideInInspector]
    public AudioClip SoundMotorPlayer;
    /// <summary>
    /// Boost sound volume, changed by one unit per second toward the manager's maximum or toward 0.
    /// </summary>
    private float VolumeUskorenija;
    private float VolumeToWall;
    private bool WallSoundStart;
    /// <summary>
    /// True from a crash until ToPlay; blocks both wall buttons.
    /// </summary>
    private bool Avarija;
    [HideInInspector]
    public int UsedNumberPlayer;

    public ParticleSystem[] EffectSleda;


    public GameObject ButtonPause;


    private bool ShieldBool;
    /// <summary>
    /// Seconds left during which the health countdown is paused.
    /// </summary>
    private float TimeFreeze;
    /// <summary>
    /// Latch set by the first wall button press; later presses do nothing until OkonchaniePovorota
    /// clears it, even when the first press was refused.
    /// </summary>
    private bool ActivButton;

    public Menu MenuScr;
    private bool TutorialToStone;
    public Animator ClockFreezeAnim;
    public Animator ShieldInUI;
    /// <summary>
    /// Coin combo state: seconds left in the pickup window (unscaled), finished three-coin combos,
    /// and coins picked up in the current window.
    /// </summary>
    private float TimeForKombo;
    private int AllCombo;
    private int AllCollectMoney;
    private bool KomboBool;
    public GameObject KomboMoneyGo;
    public GameObject KomboMoneyGo2;
    public GameObject KomboCrystalsGo;
    public Transform RoditelUIMoney;
    public GameObject EffectShield;
    public GameObject EffectShieldDestroy;
    /// <summary>
    /// Set by ShootBeamInDir and cleared by HideRay; Update fades the wall sound from it.
    /// </summary>
    bool SoundRay;

    /// <summary>
    /// Hits by stones or bullets that can be absorbed before health is taken; the count is refilled
    /// after any real damage.
    /// </summary>
    private int BonusLifes;
    private int UsedBonusLifes;
    /// <summary>
    /// Static, so every instance and other classes share one value; set to 1 when a freeze ends and
    /// eased toward PowerFreeze while one runs.
    /// </summary>
    public static float TimeFreezeForHour;
    public static float PowerFreeze;

    [HideInInspector]
    public bool BossBool;
    [HideInInspector]
    public GameObject StoneToRevert;
    public Animator AnimButStoneRevert;
    [HideInInspector]
    public bool StartOtsctetTimeHelth = true;


    [Tooltip("Звук который будет звучать при включении щита")]
    public AudioClip AudForShield;
    [Tooltip("Звук который будет звучать после разрущения щита")]
    public AudioClip AudShieldDestroy;

    [HideInInspector]
    public bool OstanovkaPlayer;


    [Tooltip("Время сколько игрок не будет получать повреждений после респавна")]
    [Range(0f, 2f)]
    public float TimeWithoutDamage;
    private float UsedTimeWithoutDamage;
    /// <summary>
    /// True during the protection window after a respawn; trigger damage is ignored while it is
    /// set, and wall collisions do not check it.
    /// </summary>
    private bool TakingDamage;



    [Header("ForLineHit")]

    public GameObject beamLineRendererPrefab;
    public GameObject beamEndPrefab;
    public float beamEndOffset = 1f;
    public float textureScrollSpeed = 8f;
    public float textureLengthScale = 3f;

    private GameObject beamEnd;
    private GameObject beam;
    private LineRenderer line;

    /// <summary>
    /// Wall distances forward, right and left from the last wall collision; 1000 stands for a ray
    /// that hit nothing.
    /// </summary>
    private float[] LengthRay = new float[3];

    /// <summary>
    /// Countdown for the side-hit shift flags; reset to 0.5 s on each side hit.
    /// </summary>
    private float TimeShift = 0.5f;

    /// <summary>
    /// Runs before Activation and overwrites the inspector values of the tuning fields with the
    /// selected skin's values, so edits to those fields in the inspector have no effect.
    /// </summary>
    public void Awake()
    {
        PlayerAnimator = GetComponent<Animator>();
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved choice the first skin
        // is used; an index outside AllSpecSkins throws on the next lines.
        UsedNumberPlayer = PlayerPrefs.GetInt("NumberUsedPlayer");
        UsedTimeWithoutDamage = TimeWithoutDamage;
        // Animation state names carry the skin index, e.g. skin 2 plays "Full(2)"; every skin
        // needs states with these names.
        PlayerAnimator.Play("Full(" + UsedNumberPlayer + ")");
        GetComponent<SpriteRenderer>().sprite = AllSpecSkins[UsedNumberPlayer].Skin;
        SpeedForward = AllSpecSkins[UsedNumberPlayer].SpeedForward;
        SpeedForwardUskorenie = AllSpecSkins[UsedNumberPlayer].SpeedForwardUskorenie;
        SpeedRazgonForward = AllSpecSkins[UsedNumberPlayer].SpeedRazgonForward;
        SpeedOstanovkaGravity = AllSpecSkins[UsedNumberPlayer].SpeedOstanovkaGravity;
        SpeedVyravnivanieVector = AllSpecSkins[UsedNumberPlayer].SpeedVyravnivanieVector;
        CoinsNotAvailabledGift = AllSpecSkins[UsedNumberPlayer].CoinsNotAvailabledGift;
        SpeedRotationToWall = AllSpecSkins[UsedNumberPlayer].SpeedRotationToWall;
        MaxAngleRotationToWall = AllSpecSkins[UsedNumberPlayer].MaxAngleRotationToWall;
        TimeZamedlenija = AllSpecSkins[UsedNumberPlayer].TimeZamedlenija;
        HelthSidesDamage = AllSpecSkins[UsedNumberPlayer].HelthSidesDamage;
        HelthForwardDamage = AllSpecSkins[UsedNumberPlayer].HelthForwardDamage;
        SoundMotorPlayer = AllSpecSkins[UsedNumberPlayer].SoundMotor;
        BonusLifes = AllSpecSkins[UsedNumberPlayer].BonusLifes;
        // The bonus lives start full; RespawnPlayer spends them and refills them after real
        // damage.
        UsedBonusLifes = BonusLifes;
    }

    /// <summary>
    /// Assigns SM, rb, Cam, CameraTr, ProCamera, MyCollider, line and beamEnd, which FixedUpdate
    /// and Update read every frame, so this has to run before the first physics step.
    /// </summary>
    public void Activation()
    {
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
        SM.MotorPlayerClip = SoundMotorPlayer;
        SM.PlaySoundMotorPlayer(true, false);
        // Gives the sound manager a reference back to this controller.
        SM.PC = this;
        MyCollider = GetComponent<BoxCollider>();
        CameraTr = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        UsedSizeCamera = Cam.orthographicSize;
        ProCamera = CameraTr.GetComponent<ProCamera2D>();
        rb = GetComponent<Rigidbody>();
        UsedTimeZamedlenija = TimeZamedlenija;
        // Health is copied here, not in Awake, so Helth can be set between the two calls.
        UsedHelth = Helth;
        PlayerPrefs.SetInt("NumberChapterRoad", 1);
        // Must come after CameraTr is assigned, because it reads the camera size through it.
        NewPositionsAnchorToTross();
        // Any value other than 1 means the in-game tutorial is still open; the first wall button
        // press closes it.
        if (PlayerPrefs.GetInt("TutorialForInGame") != 1)
        {
            TutorialToStone = true;
        }

        // Beam end and line are created far off screen; HideRay parks the end marker at the same
        // spot.
        beamEnd = Instantiate(beamEndPrefab, new Vector3(10000, 10000, 10000), Quaternion.identity);
        beam = Instantiate(beamLineRendererPrefab, new Vector3(10000, 10000, 10000), Quaternion.identity);
        line = beam.GetComponent<LineRenderer>();
    }

    /// <summary>
    /// Order matters: speeds and flags are updated first, then the velocity is set from them, then
    /// finish, slowdown and health logic run. In FixedUpdate, Time.deltaTime returns the fixed step
    /// length.
    /// </summary>
    private void FixedUpdate()
    {
        if (!BreckSpeed)
        {
            // Acceleration is per step, not per second: with SpeedRazgonForward 5 each step adds
            // 0.05, so going from 0 to SpeedForward 10 takes 200 steps.
            UsedSpeedForward = UsedSpeedForward + SpeedRazgonForward * 0.01f;
            UsedSpeedForward = Mathf.Clamp(UsedSpeedForward, 0f, SpeedForward);
            if (UskorenieBool)
            {
                UsedSpeedUskorenija += SpeedRazgonForward * 0.01f;
                UsedSpeedUskorenija = Mathf.Clamp(UsedSpeedUskorenija, 0f, SpeedForwardUskorenie);
                // The boost sound fades in at one unit per second and is capped at the manager's
                // volume setting.
                VolumeUskorenija += 1f * Time.deltaTime;
                VolumeUskorenija = Mathf.Clamp(VolumeUskorenija, 0f, SM.MaxVolumeMotorPlayerInSettings);
                SM.SoundUskorenijaPlayer.volume = VolumeUskorenija;
            }
            else
            {
                UsedSpeedUskorenija -= SpeedRazgonForward * 0.01f;
                UsedSpeedUskorenija = Mathf.Clamp(UsedSpeedUskorenija, 0f, SpeedForwardUskorenie);
                VolumeUskorenija -= 1f * Time.deltaTime;
                VolumeUskorenija = Mathf.Clamp(VolumeUskorenija, 0f, SM.MaxVolumeMotorPlayerInSettings);
                SM.SoundUskorenijaPlayer.volume = VolumeUskorenija;
            }
        }

        // The gate beam is redrawn each step so it follows the player.
        if (GravityGateBool && beamEnd) ShootBeamInDir();

        if (GravityLeftBool)
        {
            // Turns only while within MaxAngleRotationToWall of the alignment angle, so the pull
            // cannot spin the player round. The second test covers the wrap at 0 degrees, since &&
            // binds tighter than ||: target 0, player at 350 and limit 45 fail the first test (350
            // is not below 45) but pass 350 > 315.
            if (Mathf.Abs(transform.eulerAngles.z - VyravnivanieVector.eulerAngles.z) < MaxAngleRotationToWall || VyravnivanieVector.eulerAngles.z == 0 && transform.eulerAngles.z > 360 - MaxAngleRotationToWall)
            {
                // Adds the turn to the current local angles each step, so the turn rate depends on
                // the physics step rate.
                rb.rotation = Quaternion.Euler(new Vector3(0, 0, SpeedRotationToWall) + transform.localEulerAngles);
            }
            if (beamEnd) ShootBeamInDir();
        }
        else if (GravityRightBool)
        {
            if (Mathf.Abs(transform.eulerAngles.z - VyravnivanieVector.eulerAngles.z) < MaxAngleRotationToWall || VyravnivanieVector.eulerAngles.z == 0 && transform.eulerAngles.z > 360 - MaxAngleRotationToWall)
            {
                rb.rotation = Quaternion.Euler(new Vector3(0, 0, -SpeedRotationToWall) + transform.localEulerAngles);
            }
            if (beamEnd) ShootBeamInDir();

        }



        if (GravityPointOpora || GravityGateBool)
        {
            if (beamEnd) ShootBeamInDir();
        }

        // Eases back to the road direction only when nothing else controls rotation: no wall pull,
        // pivot turn, gate boost or crash.
        if (VyravnivanieVectorBool && !GravityLeftBool && !GravityRightBool && !PovorotBool && !GravityGateBool && !BreckSpeed)
        {
            float Speed = 3f;
            // Lerp with factor 3 times the step length moves about 6 percent of the remaining
            // angle per 0.02 s step.
            transform.rotation = Quaternion.Lerp(transform.rotation, VyravnivanieVector.rotation, Speed * Time.deltaTime);
            // Snaps exactly onto the target once within 0.5 degrees and stops easing.
            if (transform.eulerAngles.z + 0.5f > VyravnivanieVector.eulerAngles.z && transform.eulerAngles.z - 0.5f < VyravnivanieVector.eulerAngles.z)
            {
                transform.eulerAngles = VyravnivanieVector.eulerAngles;
                VyravnivanieVectorBool = false;
            }
        }

        // Same easing toward the heading set before a turn; PointOporaPovorot cancels it when the
        // beam attaches to the pivot.
        if (VyravnivaniePeredTurnBool)
        {
            float Speed = 3f;
            transform.rotation = Quaternion.Lerp(transform.rotation, VyravnivanieVectorPeredTurn.rotation, Speed * Time.deltaTime);
            if (transform.eulerAngles.z + 0.5f > VyravnivanieVectorPeredTurn.eulerAngles.z && transform.eulerAngles.z - 0.5f < VyravnivanieVectorPeredTurn.eulerAngles.z)
            {
                transform.eulerAngles = VyravnivanieVectorPeredTurn.eulerAngles;
                VyravnivaniePeredTurnBool = false;
            }
        }



        if (VyravnivanieInFinish)
        {
            float Speed = 3f;
            transform.rotation = Quaternion.Lerp(transform.rotation, VyravnivanieVector.rotation, Speed * Time.deltaTime);
            if (transform.eulerAngles.z + 0.5f > VyravnivanieVector.eulerAngles.z && transform.eulerAngles.z - 0.5f < VyravnivanieVector.eulerAngles.z)
            {
                transform.eulerAngles = VyravnivanieVector.eulerAngles;
                VyravnivanieVectorBool = false;
            }
        }

        // Velocity is rebuilt from scratch each step along the current up axis, e.g. base 10,
        // boost 4 and slowdown 3 give 11 units per second forward.
        rb.velocity = transform.up * UsedSpeedForward + transform.up * UsedSpeedUskorenija + (-transform.up * UsedSilaZamedlenija);


        if (FinishBool)
        {

            // First step after FinishBool is set: hands the camera over from ProCamera2D to this
            // code and computes where it should stop.
            if (!DovodkaCameryBool)
            {
                ProCamera.RemoveAllCameraTargets(0);
                ProCamera.enabled = false;
                DovodkaCameryBool = true;
                OstanovkaBool = true;
                // Full view height and width in world units, e.g. size 5 on a 1920 by 1080 screen
                // gives 10 by about 17.78.
                float Height = CameraTr.GetComponent<Camera>().orthographicSize * 2;
                float Width = Height / Screen.height * Screen.width;
                if (Napravlenie == "Left")
                {
                    // The stop point lies half a view from PosEndPoint on the side the road came
                    // from; for Left it is x plus about 8.89 in that example.
                    UsedPointStop = new Vector2(PosEndPoint.x + (Width / 2), PosEndPoint.y);
                }
                else if (Napravlenie == "Right")
                {
                    UsedPointStop = new Vector2(PosEndPoint.x - (Width / 2), PosEndPoint.y);

                }
                else if (Napravlenie == "Up")
                {
                    UsedPointStop = new Vector2(PosEndPoint.x, PosEndPoint.y - (Height / 2));
                }
                else if (Napravlenie == "Down")
                {
                    UsedPointStop = new Vector2(PosEndPoint.x, PosEndPoint.y + (Height / 2));

                }
            }
            else
            {
                if (Vector2.Distance(CameraTr.position, UsedPointStop) > 0.01f)
                {
                    // Moves at most SpeedCameraToFinish units per step, keeping the camera at z
                    // -10 in front of the scene.
                    CameraTr.position = Vector3.MoveTowards(CameraTr.position, new Vector3(UsedPointStop.x, UsedPointStop.y, -10), SpeedCameraToFinish);
                }
                else
                {
                    // Snaps into place within 0.01 units and ends the camera move.
                    CameraTr.position = new Vector3(UsedPointStop.x, UsedPointStop.y, -10);
                    FinishBool = false;
                }
            }
        }


        // Two phases: SpeedForward first eases toward FinishSpeed (0), and once it is below 0.05
        // ToFinish raises the target to 15 and restarts this branch.
        if (OstanovkaBool)
        {
            // Each step closes 5 percent of the gap, e.g. 10, then 9.5, then 9.025.
            SpeedForward = Mathf.Lerp(SpeedForward, FinishSpeed, 0.05f);
            if (SpeedForward < 0.05f)
            {
                SpeedForward = 0;
                OstanovkaBool = false;
                ToFinish();
            }
            else if (SpeedForward == 15f)
            {
                // The second phase ends only when SpeedForward equals 15 exactly.
                OstanovkaBool = false;
            }
        }



        /// если включен таймер большого кубика на минутку
        if (StartOtsctetTimeHelth)
        {
            // Если нет заморозки прошла
            if (TimeFreeze <= 0f)
            {
                // Обычное уменьшение таймера жизни
                if (!BossBool)
                {
                    UsedHelth -= Time.deltaTime;
                }
                if (UsedHelth > 0)
                {
                    // Shows minutes and seconds, e.g. 75.4 seconds shows as 01:15.
                    HelthText.text = string.Format("{0:00}:{1:00}", System.TimeSpan.FromSeconds(UsedHelth).Minutes, System.TimeSpan.FromSeconds(UsedHelth).Seconds);
                }
                // Если игрок без жизней
                else
                {
                    HelthText.text = "0";
                    // Damage 0 with type Wall still runs the crash sequence of RespawnPlayer, but
                    // takes no extra health.
                    RespawnPlayer(0, "Wall", null);
                    // Останавливаем игрока чтобы не полетел вникуда
                    SpeedForward = 0;
                    UsedSpeedForward = 0;
                    UsedSpeedUskorenija = 0;
                    SpeedForwardUskorenie = 0;
                    SM.MusicToLose();
                    ResultsGame.SetActive(true);
                    // Stops this whole branch, so the loss handling runs only once.
                    StartOtsctetTimeHelth = false;
                    if (BossBool)
                    {
                        GameObject.FindGameObjectWithTag("Boss").GetComponent<Boss>().Active = false;
                    }
                }
            }
            else
            {
                TimeFreeze -= Time.deltaTime;

                // In the last second of a freeze the shared value rises as 1 minus the time left,
                // e.g. 0.4 s left gives 0.6, reaching 1 as the freeze ends; only values above
                // PowerFreeze are taken.
                if (TimeFreeze <= 1f && TimeFreezeForHour >= 0f)
                {

                    if ((1f - TimeFreeze) > PowerFreeze)
                    {
                        TimeFreezeForHour = (1f - TimeFreeze);
                    }
                }
                else
                {
                    if (TimeFreezeForHour > PowerFreeze)
                    {
                        // Before the last second it falls by one unit per second and then holds at
                        // PowerFreeze.
                        TimeFreezeForHour -= Time.deltaTime;
                    }
                    else
                    {
                        TimeFreezeForHour = PowerFreeze;
                    }
                }

                if (TimeFreeze <= 0)
                {
                    TimeFreezeForHour = 1;
                    ClockFreezeAnim.Play("Play");
                }
            }
        }


        // Runs after the acceleration step above, so the net change per step is the difference of
        // the two.
        if (OstanovkaPlayer)
        {
            UsedSpeedForward -= Time.deltaTime * 3f;
            if (UsedSpeedForward <= 0)
            {
                UsedSpeedForward = 0;
                OstanovkaPlayer = false;
            }
        }

    }

    /// <summary>
    /// Starts the second phase of the OstanovkaBool branch with a target speed of 15.
    /// </summary>
    void ToFinish()
    {
        FinishSpeed = 15f;
        OstanovkaBool = true;
    }

    /// <summary>
    /// Places the four anchor reference points on the view edges relative to their parent.
    /// orthographicSize is half the view height, so size 5 on a 1920 by 1080 screen puts UpPoint 5
    /// above and RightPoint about 8.89 to the right. Called again after every camera size change.
    /// </summary>
    public void NewPositionsAnchorToTross()
    {
        float Height = CameraTr.GetComponent<Camera>().orthographicSize;
        float Width = Height / Screen.height * Screen.width;
        UpPoint.localPosition = new Vector3(0, Height, 0);
        DownPoint.localPosition = new Vector3(0, -Height, 0);
        LeftPoint.localPosition = new Vector3(-Width, 0, 0);
        RightPoint.localPosition = new Vector3(Width, 0, 0);
    }

    /// <summary>
    /// First link of the crash chain, called TimeStartRespawn seconds after the hit; with no health
    /// left it does nothing, so the chain stops.
    /// </summary>
    void DeactExplosionVoid()
    {
        if (UsedHelth > 0)
        {
            transform.position = RespawnPoint.position;
            // Takes the road direction, so the player restarts aligned.
            transform.rotation = VyravnivanieVector.rotation;
            Invoke("RespawnInPointVoid", TimeContinuedPlaying);
        }
    }
    /// <summary>
    /// Second link, called TimeContinuedPlaying seconds later; it plays the restore sound and
    /// animation and hands over to ToPlay one second after.
    /// </summary>
    void RespawnInPointVoid()
    {
        if (UsedHelth > 0)
        {
            SM.PlaySounds(SoundRestore);
            PlayerAnimator.Play("PlayerRes(" + UsedNumberPlayer + ")");
            Invoke("ToPlay", 1f);
        }
    }

    /// <summary>
    /// Last link: restores control and starts the protection window counted down in Update.
    /// </summary>
    void ToPlay()
    {
        SM.PlaySoundMotorPlayer(true, false);
        AutoDestruction = true;
        BreckSpeed = false;
        Avarija = false;
        for (int a = 0; a < EffectSleda.Length; a++)
        {
            // Restores full alpha on each trail effect; RespawnPlayer set it to 0 at the crash.
            EffectSleda[a].startColor = new Color(EffectSleda[a].startColor.r, EffectSleda[a].startColor.g, EffectSleda[a].startColor.b, 1f);
        }
        TakingDamage = true;
        PlayerAnimator.Play("NoDamage");
        UsedTimeWithoutDamage = TimeWithoutDamage;
        // The collider was off since the crash, so no collisions or triggers reached the player
        // until now.
        MyCollider.enabled = true;
    }

    /// <summary>
    /// Only objects tagged Wall count. Three rays decide whether the hit was head-on or from a
    /// side.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Wall")
        {
            RaycastHit RaycastWall;
            Physics.Raycast(transform.position, transform.up, out RaycastWall, Mathf.Infinity, MaskRaycastWall);
            // A missed raycast leaves the hit distance at 0, so 0 is read as no wall and replaced
            // by 1000 below.
            if (RaycastWall.distance != 0)
            {
                LengthRay[0] = RaycastWall.distance;
            }
            else
            {
                LengthRay[0] = 1000;
            }
            Physics.Raycast(transform.position, transform.right, out RaycastWall, Mathf.Infinity, MaskRaycastWall);
            if (RaycastWall.distance != 0)
            {
                LengthRay[1] = RaycastWall.distance;
            }
            else
            {
                LengthRay[1] = 1000;
            }
            Physics.Raycast(transform.position, -transform.right, out RaycastWall, Mathf.Infinity, MaskRaycastWall);
            if (RaycastWall.distance != 0)
            {
                LengthRay[2] = RaycastWall.distance;
            }
            else
            {
                LengthRay[2] = 1000;
            }

            // Head-on only when the forward ray is strictly shortest, e.g. 0.4, 0.6 and 1000; a
            // tie with a side ray counts as a side hit.
            if (LengthRay[0] < LengthRay[1] && LengthRay[0] < LengthRay[2])
            {
                if (!FinishBool)
                {
                    RespawnPlayer(HelthForwardDamage, "Wall", null);
                }
            }
            else
            {
                // A side hit plays its sound even during the finish, when no health is taken.
                SM.PlaySounds(SoundDamageSide);

                // Right wall closer than the left, e.g. 0.5 and 1000.
                if (LengthRay[1] < LengthRay[2])
                {
                    if (!FinishBool)
                    {
                        // Side hits take health directly, with no check of shield, bonus lives or
                        // protection.
                        UsedHelth -= HelthSidesDamage;


                        if (UsedHelth > 0)
                        {
                            // Only one slowdown at a time: a hit during the slowdown costs health
                            // but starts nothing new.
                            if (!ZamedlenieBool)
                            {
                                UsedTimeZamedlenija = TimeZamedlenija;
                                TimeShift = 0.5f;
                                GravityLeftBool = true;
                                GravityGateBool = false;
                                ShiftRightBool = true;
                                ZamedlenieBool = true;

                                GravityRightBool = false;
                                // Clears both pull flags and the gate boost and hides the beam;
                                // ShiftRightBool still blocks the buttons until Update's TimeShift
                                // runs out.
                                DeactGravityLineRendererVoid();
                                HideRay();
                            }
                        }
                    }
                }
                else
                {
                    if (!FinishBool)
                    {
                        UsedHelth -= HelthSidesDamage;


                        // If this hit takes UsedHelth to 0 or below, the countdown branch in
                        // FixedUpdate handles the loss on a later step.
                        if (UsedHelth > 0)
                        {
                            if (!ZamedlenieBool)
                            {
                                UsedTimeZamedlenija = TimeZamedlenija;
                                TimeShift = 0.5f;
                                ShiftLeftBool = true;
                                GravityGateBool = false;
                                GravityRightBool = true;
                                ZamedlenieBool = true;
                                GravityLeftBool = false;
                                DeactGravityLineRendererVoid();
                                HideRay();
                            }
                        }

                    }
                }

            }
        }
    }

    void DeactEffectDestroyShield()
    {
        EffectShieldDestroy.SetActive(false);
    }

    /// <summary>
    /// Decides from the shield, the bonus lives and the enemy type whether a hit is absorbed or
    /// becomes damage, and on damage starts the crash chain. Only the Stone branches use EnemyGo,
    /// so callers pass null for the other types. An unknown type does nothing.
    /// </summary>
    public void RespawnPlayer(int HelthDamage, string TypeEnemy, GameObject EnemyGo)
    {
        bool Damage = false;

        // Далее описана механика полученного урона и типы врагов

        // если щита совсем нет
        if (!ShieldBool)
        {
            // Если врг столкнулся со стеной 
            if ((TypeEnemy == "Wall") || (TypeEnemy == "Laser"))
            {
                // минус жизни
                UsedHelth -= HelthDamage;
                Damage = true;
                // Wall and Laser hits always take health without a shield and refill the bonus
                // lives, e.g. BonusLifes 2: two stones are absorbed, the third takes health and
                // the count is back to 2.
                UsedBonusLifes = BonusLifes;
            }
            // Если наткнемся на шипы
            else if ((TypeEnemy == "Stone"))
            {
                // Если есть бонусные жизни используем одну
                if (UsedBonusLifes > 0)
                {
                    UsedBonusLifes--;
                    Damage = false;
                    SM.PlaySounds(AudShieldDestroy);


                    // An absorbed stone is removed through its DamageEnemy component.
                    EnemyGo.GetComponent<DamageEnemy>().DestroyVoid();

                    // Если нет уменьшаем жизни на количество : Damage
                }
                else
                {
                    UsedHelth -= HelthDamage;
                    Damage = true;
                    UsedBonusLifes = BonusLifes;
                }
            }
            // Если наткнемся на пулю
            else if ((TypeEnemy == "Bullet"))
            {
                // Если есть бонусные жизни используем одну
                if (UsedBonusLifes > 0)
                {
                    UsedBonusLifes--;
                    Damage = false;
                    SM.PlaySounds(AudShieldDestroy);
                    // Если нет уменьшаем жизни на количество : Damage
                }
                else
                {
                    UsedHelth -= HelthDamage;
                    Damage = true;
                    UsedBonusLifes = BonusLifes;
                }
            }
        }
        else
        {
            // With a shield, Wall and Laser hits still take health and also break the shield; only
            // stones and bullets are fully absorbed.
            if ((TypeEnemy == "Wall") || (TypeEnemy == "Laser"))
            {
                UsedHelth -= HelthDamage;
                Damage = true;
                ShieldBool = false;
                EffectShield.SetActive(false);
                EffectShieldDestroy.SetActive(true);
                ShieldInUI.Play("Closed");

                SM.PlaySounds(AudShieldDestroy);

                // The break effect is hidden again two seconds later.
                Invoke("DeactEffectDestroyShield", 2);
            }
            // Если наткнемся на шипы
            else if ((TypeEnemy == "Stone"))
            {
                Damage = false;
                EnemyGo.GetComponent<DamageEnemy>().DestroyVoid();
                ShieldBool = false;
                ShieldInUI.Play("Closed");

                SM.PlaySounds(AudShieldDestroy);
                EffectShield.SetActive(false);
                EffectShieldDestroy.SetActive(true);
                Invoke("DeactEffectDestroyShield", 2);
            }
            // Если наткнемся на пулю
            else if ((TypeEnemy == "Bullet"))
            {
                Damage = false;
                ShieldBool = false;
                ShieldInUI.Play("Closed");

                SM.PlaySounds(AudShieldDestroy);
                EffectShield.SetActive(false);
                EffectShieldDestroy.SetActive(true);
                Invoke("DeactEffectDestroyShield", 2);
            }
        }

        // The crash sequence: it stops the player, hides trails and beam, cancels any gate or
        // pivot turn and schedules DeactExplosionVoid.
        if (Damage)
        {
            RoditelCamera.Play("Shaking");
            Invoke("DeactExplosionVoid", TimeStartRespawn);
            // With the collider off no further collisions or triggers arrive until ToPlay turns it
            // back on.
            MyCollider.enabled = false;
            Avarija = true;
            for (int a = 0; a < EffectSleda.Length; a++)
            {
                EffectSleda[a].startColor = new Color(EffectSleda[a].startColor.r, EffectSleda[a].startColor.g, EffectSleda[a].startColor.b, 0);
            }
            SM.PlaySounds(SoundDamageForward);
            SM.PlaySoundMotorPlayer(false, true);
            AutoDestruction = false;
            PlayerAnimator.Play("PlayerHit(" + UsedNumberPlayer + ")");
            BreckSpeed = true;
            UsedSpeedForward = 0;
            UsedSpeedUskorenija = 0;
            DeactGravityLineRendererVoid();
            if (PointGravityGate)
            {
                PointGravityGate = null;
                ButtonActivateGravityGate.GetComponent<Animator>().Play("Ubr");
                GravityGateAllowedBool = false;
                // Cancels the gate and its boost through the common reset.
                OkonchaniePovorota();
            }
            // A crash during a pivot turn marks that pivot as used, so the buttons anchor to the
            // view edge afterwards.
            if (PovorotBool)
            {
                AnimationButtonUpr[2].Play("Ubr");
                AnimationButtonUpr[0].Play("Dob");
                AnimationButtonUpr[1].Play("Dob");
                OkonchaniePovorota();
                DontTurnButton = false;
                PovorotBool = false;
                UsedPointOporaGO = PointOpora;
                DeactPointOpora = false;
            }

            ImgLeftButton.sprite = LeftUp;
            ImgRightButton.sprite = RightUp;
            if (BossBool)
            {
                // In a boss fight any real damage ends the run, because the countdown branch sees
                // health below 0 on its next step, unless a freeze is running.
                UsedHelth = -1;
            }
        }
    }

    /// <summary>
    /// Stops every beam pull; unlike OkonchaniePovorota it keeps the button latch, the boost flag
    /// and the pivot state.
    /// </summary>
    public void DeactGravityLineRendererVoid()
    {
        GravityRightBool = false;
        GravityLeftBool = false;
        HideRay ();
        GravityGateBool = false;
    }


    /// <summary>
    /// Ignored during the finish. Enemy triggers are ignored during the post-respawn protection;
    /// pickups are still collected then.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (!FinishBool)
        {
            if (other.gameObject.tag == "EnemyStone")
            {
                if (!TakingDamage)
                {
                    // Stones pass their own object so a shield or a bonus life can remove them.
                    RespawnPlayer(other.gameObject.GetComponent<DamageEnemy>().Damage, "Stone", other.gameObject);
                }
            }

            if (other.gameObject.tag == "Laser")
            {
                if (!TakingDamage)
                {
                    RespawnPlayer(other.gameObject.GetComponent<DamageEnemy>().Damage, "Laser", null);
                }
            }

            // Starts or extends the combo window. Coins count even in a boss fight, but the combo
            // timer is started only outside one.
            if (other.tag == "Money")
            {
                Money Mon = other.GetComponent<Money>();
                SM.PlaySounds(SM.SoundMoney);
                Mon.CoinsToUI = CoinsToUI;
                Mon.Action();
                Mon.CoinsText = Coins;
                if (!BossBool)
                {
                    KomboBool = true;
                }
                AllCollectMoney++;
                if (AllCollectMoney == 3)
                {
                    // The third coin of a window shortens the wait to 0.1 s, so the combo is paid
                    // quickly; any other count gives a 1 s window, and a fourth coin before then
                    // spoils the combo.
                    TimeForKombo = 0.1f;
                }
                else
                {
                    TimeForKombo = 1;
                }
            }
            else if (other.tag == "Shield")
            {
                // A second shield pickup while one is active only replays the effects.
                ShieldBool = true;
                ShieldInUI.Play("Open");

                SM.PlaySounds(AudForShield);

                other.GetComponent<AutoDestroy>().StartAutoDestroy();
                EffectShield.SetActive(true);
            }
            else if (other.tag == "Clock")
            {
                PowerFreeze = other.gameObject.GetComponent<Clock>().PowerFreez;
                // Sets the freeze read by the health countdown; a new clock replaces any running
                // freeze.
                TimeFreeze = other.gameObject.GetComponent<Clock>().TimeFreeze;
                other.GetComponent<AutoDestroy>().StartAutoDestroy();
                ClockFreezeAnim.Play("Play");
            }
            else if (other.gameObject.tag == "Bullet")
            {
                if (!TakingDamage)
                {
                    RespawnPlayer(other.gameObject.GetComponent<DamageEnemy>().Damage, "Bullet", null);
                }
            }
        }
    }

    /// <summary>
    /// Attaches the beam to the turn pivot. Clearing DlinnaKanataBool makes Update measure the rope
    /// length on its next frame while PovorotBool is set.
    /// </summary>
    public void PointOporaPovorot()
    {
        // The first pivot turn marks the turn tutorial as seen and hides it.
        if (PlayerPrefs.GetInt("TutorialForInGame") != 1)
        {
            PlayerPrefs.SetInt("TutorialForInGame", 1);
            MenuScr.HideTutorForTurn();
        }
        VyravnivaniePeredTurnBool = false;
        TargetAnchor.position = PointOpora.transform.position;
        GravityPointOpora = true;
        DlinnaKanataBool = false;
        TargetAnchor.gameObject.SetActive(true);
        ShootBeamInDir();
    }

    /// <summary>
    /// Starts the gate boost: the beam goes to the gate, and the boost fades in through FixedUpdate
    /// until OkonchaniePovorota clears it.
    /// </summary>
    public void PointGravityGateVoid()
    {
        if (PointGravityGate)
        {
            TargetAnchor.position = PointGravityGate.position;
            GravityGateBool = true;
            DlinnaKanataBool = false;
            SM.SoundUskorenijaPlayer.clip = SoundForUskorenia;
            SM.SoundUskorenijaPlayer.Play();
            PlayerAnimator.Play("PlayerJump(" + UsedNumberPlayer + ")");
            UskorenieBool = true;

            TargetAnchor.gameObject.SetActive(true);
            ShootBeamInDir();
        }
    }

    /// <summary>
    /// Expects NotAvailableGiftGo to hold an object with NotAvailabledGiftToPlayer; it starts that
    /// object and hides the gift button.
    /// </summary>
    public void NotAvailabledGiftVoid()
    {
        NotAvailableGiftGo.GetComponent<NotAvailabledGiftToPlayer>().Run = true;
        NotAvailableGiftBool = false;
        NotAvailableGiftButton.Play("Ubr");
        NotAvailableGiftGo = null;
    }

    /// <summary>
    /// Replaces the current stone with the prefab from its RevertStoneBoss child, at the same
    /// position and rotation, and hides the button; StoneToRevert must be set.
    /// </summary>
    public void RevertStoneToBoss()
    {
        GameObject FlyStone = Instantiate(StoneToRevert.GetComponentInChildren<RevertStoneBoss>().StoneFlyToBoss);
        FlyStone.transform.position = StoneToRevert.transform.position;
        FlyStone.transform.rotation = StoneToRevert.transform.rotation;
        Destroy(StoneToRevert);
        AnimButStoneRevert.Play("Ubr");
    }

    /// <summary>
    /// Handles the left wall button. The anchor goes on the left wall, level with the view edge
    /// ahead or with the pivot ahead if that is nearer, and the beam is drawn.
    /// </summary>
    public void LeftButton()
    {

        if (!ActivButton)
        {
            // Latched before the checks below, so a press refused during a crash or shift still
            // uses up the button until OkonchaniePovorota.
            ActivButton = true;
            if (!DontTurnButton && !Avarija && !ShiftLeftBool && !ShiftRightBool)
            {
                ImgLeftButton.sprite = LeftDown;
                VyravnivanieVectorBool = true;
                if (NapravlenieString == "Up")
                {
                    // Uses the top view edge if the pivot was already used or lies at or beyond
                    // that edge; otherwise the anchor stops level with the pivot, e.g. edge y 20
                    // and pivot y 15 give anchor y 15.
                    if (PointOpora == UsedPointOporaGO || UpPoint.position.y <= PointOpora.transform.position.y)
                    {
                        TargetAnchor.position = new Vector2(LeftWallForAnchor.x, UpPoint.position.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(LeftWallForAnchor.x, PointOpora.transform.position.y);
                    }

                    GravityLeftBool = true;
                }
                else if (NapravlenieString == "Left")
                {
                    if (PointOpora == UsedPointOporaGO || LeftPoint.position.x >= PointOpora.transform.position.x)
                    {
                        TargetAnchor.position = new Vector2(LeftPoint.position.x, LeftWallForAnchor.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(PointOpora.transform.position.x, LeftWallForAnchor.y);
                    }

                    GravityLeftBool = true;
                }
                else if (NapravlenieString == "Down")
                {
                    if (PointOpora == UsedPointOporaGO || DownPoint.position.y >= PointOpora.transform.position.y)
                    {
                        TargetAnchor.position = new Vector2(LeftWallForAnchor.x, DownPoint.position.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(LeftWallForAnchor.x, PointOpora.transform.position.y);
                    }

                    // For a road running Down the left button sets the right-turn flag, so the
                    // rotation sign is swapped.
                    GravityRightBool = true;
                }
                else if (NapravlenieString == "Right")
                {
                    if (PointOpora == UsedPointOporaGO || RightPoint.position.x <= PointOpora.transform.position.x)
                    {
                        TargetAnchor.position = new Vector2(RightPoint.position.x, LeftWallForAnchor.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(PointOpora.transform.position.x, LeftWallForAnchor.y);
                    }

                    GravityLeftBool = true;
                }

                TargetAnchor.gameObject.SetActive(true);
                ShootBeamInDir();

            }
        }
        // Any press, even a refused one, closes the in-game tutorial once.
        if (TutorialToStone)
        {
            TutorialToStone = false;
            MenuScr.ClosedTutorialInGame();
        }
    }

    /// <summary>
    /// Same as LeftButton but anchors on the right wall; here the road running Down sets the
    /// left-turn flag.
    /// </summary>
    public void RightButton()
    {

        if (!ActivButton)
        {
            ActivButton = true;
            if (!DontTurnButton && !Avarija && !ShiftLeftBool && !ShiftRightBool)
            {
                ImgRightButton.sprite = RightDown;
                VyravnivanieVectorBool = true;
                if (NapravlenieString == "Up")
                {
                    if (PointOpora == UsedPointOporaGO || UpPoint.position.y <= PointOpora.transform.position.y)
                    {
                        TargetAnchor.position = new Vector2(RightWallForAnchor.x, UpPoint.position.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(RightWallForAnchor.x, PointOpora.transform.position.y);
                    }
                    GravityRightBool = true;
                }
                else if (NapravlenieString == "Left")
                {
                    if (PointOpora == UsedPointOporaGO || LeftPoint.position.x >= PointOpora.transform.position.x)
                    {
                        TargetAnchor.position = new Vector2(LeftPoint.position.x, RightWallForAnchor.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(PointOpora.transform.position.x, RightWallForAnchor.y);
                    }
                    GravityRightBool = true;
                }
                else if (NapravlenieString == "Down")
                {
                    if (PointOpora == UsedPointOporaGO || DownPoint.position.y >= PointOpora.transform.position.y)
                    {
                        TargetAnchor.position = new Vector2(RightWallForAnchor.x, DownPoint.position.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(RightWallForAnchor.x, PointOpora.transform.position.y);
                    }
                    GravityLeftBool = true;
                }
                else if (NapravlenieString == "Right")
                {
                    if (PointOpora == UsedPointOporaGO || RightPoint.position.x <= PointOpora.transform.position.x)
                    {
                        TargetAnchor.position = new Vector2(RightPoint.position.x, RightWallForAnchor.y);
                    }
                    else
                    {
                        TargetAnchor.position = new Vector2(PointOpora.transform.position.x, RightWallForAnchor.y);
                    }
                    GravityRightBool = true;
                }
                TargetAnchor.gameObject.SetActive(true);
                ShootBeamInDir();
            }
        }
        if (TutorialToStone)
        {
            TutorialToStone = false;
            MenuScr.ClosedTutorialInGame();
        }
    }

    /// <summary>
    /// Only sets the target size; Update eases the camera to it and then moves the anchor reference
    /// points to the new edges.
    /// </summary>
    public void UvelichenieSizeCamera()
    {
        NewSizeCamera = MaxSizeCamera;
        SmenaSizeBool = true;
    }

    public void UmenshenieSizeCamera()
    {
        NewSizeCamera = MinSizeCamera;
        SmenaSizeBool = true;
    }

    /// <summary>
    /// Draws the beam from the player to the anchor and parks the end marker on the anchor, turned
    /// toward the camera. Texture tiling follows the length, e.g. distance 9 with
    /// textureLengthScale 3 repeats 3 times. sharedMaterial changes every renderer using that
    /// material, and since this runs every step while pulling, the texture keeps scrolling.
    /// </summary>
    void ShootBeamInDir()
    {
        line.SetVertexCount(2);
        line.SetPosition(0, transform.position);
        line.SetPosition(1, TargetAnchor.position);
        beamEnd.transform.position = TargetAnchor.position;
        beamEnd.transform.LookAt(CameraTr.position);
        float distance = Vector3.Distance(transform.position, TargetAnchor.position);
        line.sharedMaterial.mainTextureScale = new Vector2(distance / textureLengthScale, 1);
        line.sharedMaterial.mainTextureOffset -= new Vector2(Time.deltaTime * textureScrollSpeed, 0);
        // Tells Update to start or keep the wall sound.
        SoundRay = true;
    }

    void HideRay()
    {
        // Zero vertices hide the line without destroying it, so ShootBeamInDir can reuse it.
        line.SetVertexCount(0);
        beamEnd.transform.position = new Vector3(10000, 10000, 10000);
        SoundRay = false;
    }


    /// <summary>
    /// Combo payouts called 1.5 s after the floating label appears; each adds to the saved total
    /// and refreshes its UI text.
    /// </summary>
    void ForKomboMoneyOne()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
        Coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    void ForKomboMoneyTwo()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 2);
        Coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    void ForKomboCrystals()
    {
        PlayerPrefs.SetInt("Crystals", PlayerPrefs.GetInt("Crystals") + 1);
        Crystals.text = PlayerPrefs.GetInt("Crystals").ToString();
    }

    void Update()
    {
        #region Following_Wall_Sounds
        if (SoundRay)
        {
            // The first frame of a beam starts the clip; later frames raise the volume by one unit
            // per second up to the manager's maximum.
            if (!WallSoundStart)
            {
                SM.SoundToWall.clip = SoundToWall;
                SM.SoundToWall.Play();
                WallSoundStart = true;
            }
            else
            {
                VolumeToWall += 1f * Time.deltaTime;
                VolumeToWall = Mathf.Clamp(VolumeToWall, 0, SM.MaxVolumeMotorPlayerInSettings);
                SM.SoundToWall.volume = VolumeToWall;
            }
        }
        else
        {
            if (WallSoundStart)
            {
                VolumeToWall -= 1f * Time.deltaTime;
                VolumeToWall = Mathf.Clamp(VolumeToWall, 0, SM.MaxVolumeMotorPlayerInSettings);
                SM.SoundToWall.volume = VolumeToWall;
                // Only once the volume has fully faded is the next beam allowed to restart the
                // clip.
                if (VolumeToWall == 0)
                {
                    WallSoundStart = false;
                }
            }
        }
        #endregion
        #region KomboCoins
        if (KomboBool)
        {
            // Unscaled time, so the combo window runs the same under any time scale.
            TimeForKombo -= Time.unscaledDeltaTime;
            if (TimeForKombo <= 0)
            {
                // Exactly three coins in the window make one more combo; any other count resets
                // the chain.
                if (AllCollectMoney == 3)
                {
                    AllCollectMoney = 0;
                    AllCombo++;
                }
                else
                {
                    AllCollectMoney = 0;
                    AllCombo = 0;
                }
                // Combo 1 pays one coin, combo 2 pays two, and combo 3 pays one crystal and starts
                // over, e.g. three quick triples in a row give +1, +2 and a crystal.
                if (AllCombo > 0)
                {
                    if (AllCombo == 1)
                    {
                        GameObject KomboCoins = Instantiate(KomboMoneyGo);
                        KomboCoins.transform.SetParent(RoditelUIMoney);
                        // The copy takes the template's position under the UI parent and a unit
                        // scale, and destroys itself later through AutoDestroy.
                        KomboCoins.transform.position = KomboMoneyGo.transform.position;
                        KomboCoins.transform.localScale = new Vector3(1, 1, 1);
                        KomboCoins.GetComponent<Text>().text = "+1";
                        KomboCoins.SetActive(true);
                        Invoke("ForKomboMoneyOne", 1.5f);
                        KomboCoins.GetComponent<AutoDestroy>().StartAutoDestroy();
                    }
                    else if (AllCombo == 2)
                    {
                        GameObject KomboCoins = Instantiate(KomboMoneyGo2);
                        KomboCoins.transform.SetParent(RoditelUIMoney);
                        KomboCoins.transform.position = KomboMoneyGo2.transform.position;
                        KomboCoins.transform.localScale = new Vector3(1, 1, 1);
                        KomboCoins.GetComponent<Text>().text = "+2";
                        Invoke("ForKomboMoneyTwo", 1.5f);
                        KomboCoins.SetActive(true);
                        KomboCoins.GetComponent<AutoDestroy>().StartAutoDestroy();
                    }
                    else if (AllCombo == 3)
                    {
                        GameObject KomboCoins = Instantiate(KomboCrystalsGo);
                        KomboCoins.transform.SetParent(RoditelUIMoney);
                        KomboCoins.transform.position = KomboCrystalsGo.transform.position;
                        KomboCoins.transform.localScale = new Vector3(1, 1, 1);
                        KomboCoins.GetComponent<Text>().text = "+1";
                        Invoke("ForKomboCrystals", 1.5f);
                        KomboCoins.SetActive(true);
                        KomboCoins.GetComponent<AutoDestroy>().StartAutoDestroy();
                        AllCollectMoney = 0;
                        AllCombo = 0;
                    }
                }
                KomboBool = false;
            }
        }
        #endregion

        // Treats being nearly stopped (below speed 1) for TimeAutoDestruction seconds as stuck and
        // crashes the player as if head-on.
        if (AutoDestruction == true)
        {
            if (rb.velocity.magnitude < 1)
            {
                UsedTimeAutoDestruction += Time.deltaTime;
                if (UsedTimeAutoDestruction >= TimeAutoDestruction)
                {
                    UsedTimeAutoDestruction = 0;
                    RespawnPlayer(HelthForwardDamage, "Wall", null);
                }
            }
            else
            {
                UsedTimeAutoDestruction = 0;
            }
        }
        if (SmenaSizeBool)
        {
            // Eases the size 3 times the frame time per frame and snaps within 0.1, then moves the
            // anchor reference points to the new edges.
            UsedSizeCamera = Mathf.Lerp(UsedSizeCamera, NewSizeCamera, 3 * Time.deltaTime);
            Cam.orthographicSize = UsedSizeCamera;
            if (Mathf.Abs(UsedSizeCamera - NewSizeCamera) < 0.1f)
            {
                UsedSizeCamera = NewSizeCamera;
                Cam.orthographicSize = UsedSizeCamera;
                NewPositionsAnchorToTross();
                SmenaSizeBool = false;
            }
        }

        // Both shift flags share TimeShift; when it runs out, the flag and the pull flag it came
        // with are cleared and alignment restarts.
        if (ShiftLeftBool)
        {
            TimeShift -= Time.deltaTime;
            if (TimeShift < 0)
            {
                GravityRightBool = false;
                ShiftLeftBool = false;
                VyravnivanieVectorBool = true;
            }
        }
        if (ShiftRightBool)
        {
            TimeShift -= Time.deltaTime;
            if (TimeShift < 0)
            {
                GravityLeftBool = false;
                ShiftRightBool = false;
                VyravnivanieVectorBool = true;
            }
        }


        // The slowdown ramps up at the current base speed per second to at most UsedSpeedForward
        // times SilaZamedlenija while its timer runs, then down at the same rate, e.g. speed 10
        // and strength 0.5 give 0 to 5 in 0.5 s and back.
        if (ZamedlenieBool)
        {
            UsedTimeZamedlenija -= Time.deltaTime;
            if (UsedTimeZamedlenija > 0)
            {
                UsedSilaZamedlenija = UsedSilaZamedlenija + UsedSpeedForward * Time.deltaTime;
                UsedSilaZamedlenija = Mathf.Clamp(UsedSilaZamedlenija, 0, UsedSpeedForward * SilaZamedlenija);
            }
            else
            {
                if (UsedSilaZamedlenija > 0)
                {
                    UsedSilaZamedlenija = UsedSilaZamedlenija - UsedSpeedForward * Time.deltaTime;
                    UsedSilaZamedlenija = Mathf.Clamp(UsedSilaZamedlenija, 0, UsedSpeedForward * SilaZamedlenija);
                }
                else
                {
                    UsedSilaZamedlenija = 0;
                    ZamedlenieBool = false;
                }
            }
        }



        // Eases both side buttons toward their target angles and snaps once both are within 2
        // degrees.
        if (NewAngleBool)
        {
            LeftSideButton.eulerAngles = Vector3.Lerp(LeftSideButton.eulerAngles, new Vector3(0, 0, NewAngleLeft), 4 * Time.deltaTime);
            RightSideButton.eulerAngles = Vector3.Lerp(RightSideButton.eulerAngles, new Vector3(0, 0, NewAngleRight), 4 * Time.deltaTime);
            if (LeftSideButton.eulerAngles.z + 2f > NewAngleLeft && LeftSideButton.eulerAngles.z - 2f < NewAngleLeft && RightSideButton.eulerAngles.z + 2f > NewAngleRight && RightSideButton.eulerAngles.z - 2f < NewAngleRight)
            {
                LeftSideButton.eulerAngles = new Vector3(0, 0, NewAngleLeft);
                RightSideButton.eulerAngles = new Vector3(0, 0, NewAngleRight);
                NewAngleBool = false;
            }
        }

        if (PovorotBool)
        {
            if (!DlinnaKanataBool)
            {
                // Rope length is taken once, on the first frame of the turn, and kept for the
                // whole swing.
                DlinnaKanatFloat = Vector2.Distance(transform.position, PointOpora.transform.position);
                DeactPointOpora = true;
                DlinnaKanataBool = true;
                // Stops the normal alignment from fighting the swing.
                VyravnivanieVectorBool = false;
            }
            if (GravityPointOpora)
            {
                // Shorter rope and higher speed give a faster swing, e.g. rope 4 and speed 11 give
                // 6 times 5.9 times 4, about 141.6 degrees per second; a rope of 10 or longer
                // gives zero or a reversed rate.
                SpeedPovorota = ((10 - DlinnaKanatFloat) * 5.9f) * (UsedSpeedForward / 2.75f);
                // NapravleniePovorota sets the sign of the swing; unscaled time keeps the rate
                // fixed under any time scale.
                transform.Rotate(new Vector3(0, 0, (SpeedPovorota * NapravleniePovorota) * Time.unscaledDeltaTime));
            }
        }

        // When the protection window ends, damage applies again and the player returns to the Idle
        // animation.
        if (TakingDamage == true)
        {
            UsedTimeWithoutDamage -= Time.deltaTime;
            if (UsedTimeWithoutDamage <= 0)
            {
                TakingDamage = false;
                PlayerAnimator.Play("Idle");
            }
        }

    }








    /// <summary>
    /// Common end of any pull, gate boost or pivot turn. It stops the boost sound, unlatches the
    /// buttons, hides beam and anchor and restores the button sprites.
    /// </summary>
    public void OkonchaniePovorota()
    {
        SM.SoundUskorenijaPlayer.Stop();
        ActivButton = false;
        GravityLeftBool = false;
        GravityRightBool = false;
        GravityGateBool = false;
        UskorenieBool = false;
        HideRay();
        TargetAnchor.gameObject.SetActive(false);
        ImgLeftButton.sprite = LeftUp;
        ImgRightButton.sprite = RightUp;
        // Only after a pivot turn are the button animations swapped back and the turn buttons
        // enabled again.
        if (GravityPointOpora == true)
        {
            GravityPointOpora = false;
            AnimationButtonUpr[2].Play("Ubr");
            AnimationButtonUpr[0].Play("Dob");
            AnimationButtonUpr[1].Play("Dob");
            DontTurnButton = false;
            // The pivot is marked used only if Update had measured the rope, so a turn ended
            // before its first Update frame leaves PovorotBool set.
            if (DeactPointOpora == true)
            {
                UsedPointOporaGO = PointOpora;
                PovorotBool = false;
                DeactPointOpora = false;
            }
        }
    }
}
