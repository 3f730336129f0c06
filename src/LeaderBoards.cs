using SA.CrossPlatform.GameServices;
using SA.Foundation.Templates;
using UnityEngine;


/// <summary>
/// Sends the summed level ratings as a score once sign-in succeeds, retrying on a timer until it
/// does.
/// </summary>
public class LeaderBoards : MonoBehaviour
{
    private bool Replay = true;
    public string LeaderBoardIDAndroid;
    public string LeaderBoardsIDApple;

    private string NameleaderboardId;
    private float _time = 1f;

    // Start is called before the first frame update
    private void Start()
    {
        // The Android board id is used on every platform, because LeaderBoardsIDApple is never
        // read.
        NameleaderboardId = LeaderBoardIDAndroid;
        if (Auth.GoodAuth)
        {
            // If sign-in is already done at Start, the score goes out now, and Update sends it
            // once more after the first second.
            Sinxr();
        }
    }
    private void Update()
    {
        if (Replay)
        {            //Если реплей разрешен, запускается счет времени игры, следующая синхронизация будет на первом уровне.
            // Unscaled time, so the countdown still runs while the game is paused with timeScale
            // set to 0.
            _time -= Time.unscaledDeltaTime;                    //Время уменьшается в реальном времени, не зависимости от паузы
            if (_time <= 0)
            {
                if (Auth.GoodAuth)
                {
                    Sinxr();
                    // Replay is cleared only after a send while signed in, so after that one send
                    // this component stops submitting.
                    Replay = false;
                }
                else                                //Бесконечно перезапускает счет времени, для следующей синхронизации, если попытка неудачна
                {
                    // While not signed in, the check repeats every 3 seconds for as long as the
                    // component lives.
                    _time = 3;
                }
            }
        }
    }




    private void Sinxr()
    {
        UM_iLeaderboardsClient board = UM_GameService.LeaderboardsClient;
        int score = 0;                                                  //Счет = 0, далее в цикле суммируется по 36 уровням.
        // Assumes exactly 36 levels with keys "Level1".."Level36", each holding 0 to 3 triangles,
        // so the score is at most 108.
        for (int i = 1; i <= 36; i++)
        {
            score += PlayerPrefs.GetInt("Level" + i);       //Я проверяю сколько всего крутящихся треугольников.
        }                                                               //У игроки им пройденных уровней на аккаунте
        int nextScore = 0;
        // The callback does nothing on failure, so a failed submit is not retried.
        board.SubmitScore(NameleaderboardId, score, nextScore, (result) =>
        {
            if (result.IsSucceeded)
            {
                return;
            }
        });// Отсылает данные на лидерборду
    }
    public void ShowLeaderboards()
    {
        if (Auth.GoodAuth)
        {
            UM_iLeaderboardsClient board = UM_GameService.LeaderboardsClient;
            board.ShowUI(NameleaderboardId, (result) =>
            {
                if (result.IsSucceeded)
                {
                    return;
                }
            });
        }
    }// Скрипт показывает пользователю его лидерборду.
}
