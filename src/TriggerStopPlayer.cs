using UnityEngine;

public class TriggerStopPlayer : MonoBehaviour {

    /// <summary>
    /// Runs when the player leaves the trigger, that is after fully crossing the finish line.
    /// </summary>
    void OnTriggerExit(Collider other) // Игрок пересек финишную линию
    {

        if (other.tag == "Player")
        {

            PlayerController PC = other.GetComponent<PlayerController>();

            PC.OstanovkaBool = false; // Игрок больше не преодаливает замедление скорости
            PC.StartOtsctetTimeHelth = false; // Игрок больше не получает урона по времени
            // With speed 0 and the brake and time damage off, the player stays stopped until the
            // scene reloads.
            PC.SpeedForward = 0f; // Останавливаем скорость игрока насовсем


            PC.ResultsGame.SetActive(true); // Выбираем окно, которое относится к пересечению финиша
            // The results window must already be set on the player and must have a ResultsGame
            // component.
            PC.ResultsGame.GetComponent<ResultsGame>().FinishBool = true;//Сообщаем окну резудьтатов, что в запуск окна попадению на финиш
            PC.SM.MusicToWin();//Заменяем музыку на победу

        }
    }

}
