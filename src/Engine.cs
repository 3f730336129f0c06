/*
 * Holds several enemy-side components. Clock only stores two tuning values for a time-freeze
 * pickup. DamageEnemy runs an enemy's destruction: it plays the animation, switches off its
 * colliders, plays an optional sound and removes a chosen object after a delay. EnemyLaser spawns
 * a beam line and an end effect, and each frame raycasts toward its Target. It draws the beam to
 * the hit point or to the Target and damages a Player-tagged hit. The laser's rotation is scaled
 * by the static PlayerController.TimeFreezeForHour multiplier.
 */
using UnityEngine;

/// <summary>
/// Часы
/// </summary>
public class Clock : MonoBehaviour
{
    /// <summary>
    /// время на сколько останавливаем отсчет времени
    /// </summary>
    [Tooltip("время на сколько останавливаем отсчет времени")]public float TimeFreeze;

    /// <summary>
    /// Как сильно будет замедляться время для вражеских объектов, где 0 - полная остановка, а 1 - вообще без замедления
    /// </summary>
    [Tooltip("Как сильно будет замедляться время для вражеских объектов, где 0 - полная остановка, а 1 - вообще без замедления")]public float PowerFreez;
}

/// <summary>
/// Нанесение вреда врагу 
/// </summary>
public class DamageEnemy : MonoBehaviour
{
    // Нужно указать величину урона, например если жизни игрока в сумме 120, то указываем 39, т.е чтоб округленно 2 выстрела убивали игрока
    public int Damage;

    // К каждому врагу предполагается свое разрушение, к следующему есть доступ из виала
    public Animator AnimDestroy;

    // После выполнения анимации и время, мы разрушаем объект
    public BoxCollider[] BoxCol;
    public SphereCollider[] SpherCol;
    public GameObject RoditelForDestroy;

    [Tooltip("Время чеерз которое закончится анимация разрушения врага и можно удалять объект со сцены, Как правиль нужно указывать время равное времени воспроизведеня анимации разрушения")]
    public float TimeToDestroyed;

    [Tooltip("Звук для уничтожения врага")]
    public AudioClip SoundForDestroyed; 
    private SoundManager SM;

    [Tooltip("Активируем только на камне который можно развернуть к боссу")]
    public bool OnlyBoss;

    void Start() 
    {
        // Needs an object tagged VolumeManager that carries a SoundManager. Start must have run
        // before DestroyVoid, which is where SM is used.
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
    }

    /// <summary>
    /// Called from other code. Every assigned box and sphere collider is switched off at once, so
    /// the dying enemy stops colliding while the animation plays. RoditelForDestroy is removed
    /// after TimeToDestroyed seconds.
    /// </summary>
    public void DestroyVoid()
    {
        // Запуск анимации
        AnimDestroy.Play("Play");

        if (BoxCol.Length != 0) {
            for(int i = 0; i < BoxCol.Length; i++) {
                BoxCol[i].enabled = false;
            }
        }

        if (SpherCol.Length != 0) {
            for(int i = 0; i < SpherCol.Length; i++) {
                SpherCol[i].enabled = false;
            }
        }

        // With no clip assigned, the destruction runs silently.
        if (SoundForDestroyed != null) {
            SM.PlaySounds(SoundForDestroyed);
        }

        // уничтожение по таймеру
        Invoke("DesrGo",TimeToDestroyed);
    }

    void DesrGo()
    {
        // Destroys the object set in RoditelForDestroy, not necessarily the one this component
        // sits on.
        Destroy(RoditelForDestroy);
    }
}

/// <summary>
/// Скроипт для врагов у которых есть вращающийся луч который бьет по игроку
/// </summary>
public class EnemyLaser : MonoBehaviour 
{
    public Transform Target;
    public float SpeedRotation;

    [Tooltip("Максимальная дистанция смертельного луча")]
    public float MaxDistance; 
    public int Damage;

    /// <summary>
    /// Accumulated Z angle in degrees. It grows without bound and is written straight into
    /// eulerAngles.
    /// </summary>
    private float AngleRotation;
    /// <summary>
    /// Ray length, measured once in Start as the distance to Target.
    /// </summary>
    private float LenghtRay;

    // Ластр
    public GameObject beamLineRendererPrefab;
    public GameObject beamEndPrefab;
    private GameObject beamEnd;
    private GameObject beam;
    private LineRenderer line;
    private Transform CamTr;

    [Tooltip("Активировать только в префабе который используется для атаки босса по плееру")]
    public bool OnlyBoss;

    public GameObject fff;

    void Start() {
        if (!OnlyBoss) {
            // For a non-boss laser, Target is placed MaxDistance along local Y. The beam's reach
            // therefore equals MaxDistance, and the Target turns with this object. A boss laser
            // keeps its Target where it was placed.
            Target.localPosition = new Vector3(0,MaxDistance,0);
        }
        CamTr = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
        // The end effect and the line are spawned as separate scene objects, not children, so they
        // do not follow this transform. Their positions are rewritten every frame.
        beamEnd = Instantiate(beamEndPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        beam = Instantiate(beamLineRendererPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        line = beam.GetComponent<LineRenderer>();

        LenghtRay = Vector3.Distance(transform.position,Target.position);

        if (!OnlyBoss) {
            Target.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Removes both spawned objects together with this one. Without it they would stay in the
    /// scene. The calls inside resolve to Object.Destroy, not to this method.
    /// </summary>
    public void Destroy()
    {
        Destroy(beamEnd);
        Destroy(beam);
        Destroy(gameObject);
    }
    public float beamEndOffset = 1f;
    public float textureScrollSpeed = 8f;
    public float textureLengthScale = 3;

    void Update() 
    {
        RaycastHit hitInfo;
        // The Raycast return value is ignored. hitInfo.collider stays null when nothing is hit
        // within LenghtRay, and that null decides which branch draws the beam.
        Physics.Raycast(transform.position, Target.position - transform.position, out hitInfo, LenghtRay);

        if (hitInfo.collider) {
            // Records the last hit object so it can be seen from outside.
            fff = hitInfo.collider.gameObject;
            line.SetVertexCount(2);
            line.SetPosition(0, transform.position);
            line.SetPosition(1, hitInfo.point);
            beamEnd.transform.position = hitInfo.point;
            beamEnd.transform.LookAt(CamTr.position);

            float distance = Vector3.Distance(transform.position, hitInfo.point);
            // Tiles the texture along the beam: a 9-unit beam with textureLengthScale 3 repeats it
            // 3 times. Lowering the offset every frame makes it scroll. sharedMaterial changes the
            // material asset itself, so every laser using it scrolls together.
            line.sharedMaterial.mainTextureScale = new Vector2(distance / textureLengthScale, 1);
            line.sharedMaterial.mainTextureOffset -= new Vector2(Time.deltaTime * textureScrollSpeed, 0);

            // Only a Player-tagged collider takes damage. RespawnPlayer is called on each frame
            // the beam rests on the player.
            if (hitInfo.collider.tag == "Player") {
                hitInfo.collider.gameObject.GetComponent<PlayerController>().RespawnPlayer(Damage,"Laser",null);
            }
        }
        else {
            // Nothing was hit, so the beam is drawn at full length to Target.
            line.SetVertexCount(2);
            line.SetPosition(0, transform.position);
            line.SetPosition(1, Target.position);
            beamEnd.transform.position = Target.position;
            beamEnd.transform.LookAt(CamTr.position);

            float distance = Vector3.Distance(transform.position, Target.position);
            line.sharedMaterial.mainTextureScale = new Vector2(distance / textureLengthScale, 1);
            line.sharedMaterial.mainTextureOffset -= new Vector2(Time.deltaTime * textureScrollSpeed, 0);
        }
    }

    /// <summary>
    /// Rotation advances once per physics step, so SpeedRotation is in degrees per step. At Unity's
    /// default 50 steps per second and a factor of 1, a value of 2 gives 100 degrees per second.
    /// The boss laser is not rotated here.
    /// </summary>
    private void FixedUpdate() {
        if (!OnlyBoss) {
            AngleRotation += SpeedRotation * PlayerController.TimeFreezeForHour;
            transform.eulerAngles = new Vector3(0,0,AngleRotation);
        }
    }
}
