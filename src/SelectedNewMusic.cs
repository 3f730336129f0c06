using UnityEngine;

/// <summary>
/// Смена мелодии при начале новой игры
/// </summary>
public class SelectedNewMusic : MonoBehaviour
{
    private SoundManager SM;

    public void Start()
    {
        SM = GameObject.FindGameObjectWithTag("VolumeManager").GetComponent<SoundManager>();
    }

    public void ChangeMusic()
    {
        // Затухание текущей мелодии, затем включается новая
        SM.ChangeMusicVoid(true);
    }
}
