using UnityEngine;
/// <summary>
/// Turn trigger: on entry gives the player its new direction, walls, respawn point, target angles
/// and camera mode.
/// </summary>
public class TriggerPovorot : MonoBehaviour
{

    /// <summary>
    /// Must be exactly Up, Down, Left or Right; any other text leaves both angles at 0 and no
    /// camera mode is changed.
    /// </summary>
    public string NapravlenieString; // Положение триггера

    public Transform LeftWall; // Указываем точка левой стены

    public Transform RightWall; // Указываем точка правой стены

    public bool First; // Если это триггер поворота для отображения текущей точки опоры

    private int LeftSideButton;

    private int RightSideButton;

    [Tooltip("После или во время поворота респаун точка должна быть за поворотом указывать данную точку можно только вов ремя входа в триггер поворота т.к. если указать заранее, то возникает глюк из-за которого игрок убивается еще до поворота, но возраждается за поворотом и едет в прямо стенку т.к. триггер на повороте не передал ему новое направление для движения")]
    public Transform PointRespaun; // Точка возрождения игрока когда он попал в пулю (Подставляется после поворота)

    [Tooltip("В этом скрипте хранится только первая точка опоры, чтобы при старте сцены передать в игрока первую точку опоры т.к. она ему обязательно нужна, но иначе никак не поулчает")]
    public GameObject FirstPointOpora;


    private void Awake()
    {
        // Up and Down share the same angles 270 and 90; Left and Right swap 0 and 180.
        if (NapravlenieString == "Up")
        {

            RightSideButton = 270;
            LeftSideButton = 90;

        }
        else if (NapravlenieString == "Left")
        {

            RightSideButton = 0;
            LeftSideButton = 180;

        }
        else if (NapravlenieString == "Down")
        {

            RightSideButton = 270;
            LeftSideButton = 90;

        }
        else if (NapravlenieString == "Right")
        {

            RightSideButton = 180;
            LeftSideButton = 0;

        }
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {

            PlayerController PC = other.GetComponent<PlayerController>();

            PC.NapravlenieString = NapravlenieString; // Задаем направление нового движения для игрока наэкран 

            PC.LeftWallForAnchor = LeftWall.position; //Задаем точку левой стены для якоря

            PC.RightWallForAnchor = RightWall.position; //Задаем точку правой стены для якоря


            // Set at entry, not beforehand, so a player killed before the turn does not respawn
            // past it facing the wrong way.
            PC.RespawnPoint = PointRespaun; // Подставляется после поворота ( Задается точка возрождения игрока)
            PC.VyravnivanieVector = transform; // Задаем ключевой вектор для поворота

            PC.NewAngleLeft = LeftSideButton;

            PC.NewAngleRight = RightSideButton;

            PC.NewAngleBool = true;

            if (NapravlenieString == "Up" || NapravlenieString == "Down")
            {

                PC.CamToPlayer.Up = true;//Включаем слежение камер за игроком когда он ехал вверх или вниз
                PC.CamToPlayer.Side = false;//Выключаем слежение камер за игроком когда он ехал назад или вперед
                PC.CamToPlayer.TargetRoad = transform;

            }
            else if (NapravlenieString == "Left" || NapravlenieString == "Right")
            {

                PC.CamToPlayer.Up = false;// Выключаем слежение камер за игроком когда он ехал вверх или вниз
                PC.CamToPlayer.Side = true;// Включаем слежение камер за игроком когда он ехал назад или вперед
                PC.CamToPlayer.TargetRoad = transform;

            }



            // Only the first trigger sets the starting anchor and rotation, since the player has
            // no other way to get its first anchor.
            if (First) // Если триггер поворота первый (запускается только при старте игры для присваивания первоначальной точки опоры
            {

                other.GetComponent<PlayerController>().PointOpora = FirstPointOpora; // Начальное присваивания игроку точка опоры
                other.transform.eulerAngles = transform.eulerAngles; // Начальное присваивания игроку поворота вверх
                


            }

            // Vertical roads shrink the camera, horizontal roads enlarge it; the first trigger
            // never changes the size.
            if(!First) // Если этот не первый триггер поворота
            {

                if(NapravlenieString == "Up" || NapravlenieString == "Down") // И если игрок въезжает по направлению вертикально, то уменьшаем размер камеры
                {

                    PC.UmenshenieSizeCamera();

                }
                else if (NapravlenieString == "Left" || NapravlenieString == "Right") // И если игрок въезжает по направлению горизонтально, то увеличиваем размер камеры
                {

                    PC.UvelichenieSizeCamera();
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (!First && other.tag == "Player")
        {

            other.GetComponent<PlayerController>();

        }
    }

   
}
