using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads NameLoadedLevel once TimeLoaded has counted down to zero.
/// </summary>
public class LoadLevelTime : MonoBehaviour
{
    public float TimeLoaded;//Время до запуска
    public string NameLoadedLevel;//Сцена которую мы должны запустить

    // Update is called once per frame
    void Update()
    {
        // Scaled time, so with timeScale 0 the countdown never ends.
        TimeLoaded -= Time.deltaTime;//Отнимаем
        if(TimeLoaded <= 0)
        {
            // Nothing stops Update after this call, so LoadScene is requested again every frame
            // until the scene changes.
            SceneManager.LoadScene(NameLoadedLevel);//запускаем сцену
        }
    }
}
