/*
 * Drives two gate halves. Once StartBool is set, they move toward each other. When they are closer
 * than Side1's sprite height, the clap clip plays and they reverse until they are more than three
 * heights apart, then stop and clear StartBool. When the clap's length has passed, the movement
 * clip starts again. Movement is scaled by PlayerController.TimeFreezeForHour.
 */
using UnityEngine;

public class Vorota : MonoBehaviour
{
    public Transform Side1;
    public Transform Side2;
    public float Speed;
    [HideInInspector]public bool StartBool;
    private SpriteRenderer SprRen;
    private AudioSource GateSource;
    public AudioClip Dvizhenie;
    public AudioClip Xlopok;
    private float TimePlayDvizh;
    private bool TimeBool;
    private bool Act = true;

    private void Start() 
    {
        SprRen = Side1.GetComponent<SpriteRenderer>();
        GateSource = GetComponent<AudioSource>();
    }

    public void SoundDvizh()
    {
        // Does not restart the clip if anything is already playing. Volume is taken from
        // VolumeSounds only here.
        if(!GateSource.isPlaying)
        {
            GateSource.clip = Dvizhenie;
            GateSource.volume = PlayerPrefs.GetFloat("VolumeSounds");
            GateSource.Play();
        }
    }

    private void Update() 
    {
        if (StartBool) {
            if (Act) {
                Vector3 direction = Side2.position - Side1.position;
                direction.Normalize();
                Side1.Translate(direction * Speed * PlayerController.TimeFreezeForHour * Time.deltaTime, Space.World);
                Side2.Translate(-direction * Speed * PlayerController.TimeFreezeForHour * Time.deltaTime, Space.World); 
                
                // With a sprite height of 2, closing ends below 2 units apart and opening ends
                // above 6.
                if (Vector3.Distance(Side1.position, Side2.position) < SprRen.size.y){
                    GateSource.clip = Xlopok;
                    GateSource.Play();
                    // Counts down the clap's length so the movement clip can resume after it.
                    TimePlayDvizh = Xlopok.length;
                    TimeBool = true;
                    Act = false;
                }
            }
            else {
                Vector3 direction = Side1.position - Side2.position;
                direction.Normalize();
                Side1.Translate(direction * Speed * PlayerController.TimeFreezeForHour * Time.deltaTime, Space.World);
                Side2.Translate(-direction * Speed * PlayerController.TimeFreezeForHour * Time.deltaTime, Space.World);
                if (Vector3.Distance(Side1.position, Side2.position) > SprRen.size.y * 3f){
                    Act = true;
                    StartBool = false;
                }
            }
        }
        if (TimeBool) {
            TimePlayDvizh -= Time.deltaTime;
            if (TimePlayDvizh <= 0){
                TimeBool = false;
                GateSource.clip = Dvizhenie;
                // Restarts the movement clip at the current source volume.
                GateSource.Play();
            }
        }
    }
}
