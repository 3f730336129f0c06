using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{

    public void RestartVoid()
    {

        // Restores time in case the scene was left paused, since timeScale is not reset by loading
        // a scene.
        Time.timeScale = 1f; // Возвращения течения времени(на случай если в InGame нажали паузу

        // Build index 0 is loaded, so the restart always returns to the first scene in the build
        // list.
        SceneManager.LoadScene(0);


    }

}
