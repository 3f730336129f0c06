using UnityEngine;

public class SoundForButton : MonoBehaviour
{
    [Tooltip("Звук для кнопки")]
    public AudioClip Clip;//Звук кнопки
    private SoundManager SM;
    // Start is called before the first frame update
    void Start()
    {
        // SoundManager is looked up once at Start, so an object tagged "VolumeManager" must exist
        // in the scene by then.
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
    }

    public void Click()
    {//Если применить ее к кнопке, кнопка проиграет звук соответствующий ей самой. "Clip"
        SM.PlaySounds(Clip);
    }
}
