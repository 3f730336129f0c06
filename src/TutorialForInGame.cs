using UnityEngine;

/// <summary>
/// Trigger that starts the in-game tutorial the first time the player enters it. It removes itself
/// if the tutorial is already done.
/// </summary>
public class TutorialForInGame : MonoBehaviour
{
    private Menu MenuScr;                       //Ссылка на Menu скрипт
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("TutorialForInGame") != 1)
        {
            MenuScr = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Menu>();
        }
        else
        {
            // MenuScr is only set when the tutorial is not done, so OnTriggerEnter depends on this
            // Destroy to never run without it.
            Destroy(gameObject);
        }
    }                     //Берем скрипт меню, а если туториал уже пройден, уничтожаем триггер

    private void OnTriggerEnter(Collider other)
    {
        // The saved flag is checked again, in case the tutorial finished after Start ran.
        if (other.tag == "Player" && PlayerPrefs.GetInt("TutorialForInGame") != 1)
        {
            MenuScr.StartTutorInGame();
            // Disabling the collider keeps the tutorial from starting again in this scene.
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }     //Запуск туториала
}
