using UnityEngine;

[CreateAssetMenu(fileName = "SpecifSkin", menuName = "Create Specifications Skin", order = 51)]
public class SpecificationsSkin : ScriptableObject {


    public string NameSkin = "Skin"; // Имя скина

    [Tooltip("Количество бонусных жизней для скина")]
    public int BonusLifes; 


    public Sprite Skin; // Скин игрока

    public float SpeedForward = 8; // Обычная скорость вперед
    public float SpeedForwardUskorenie = 4; // Скорость при нажатии на кнопки вправо и влево
    public float SpeedRazgonForward = 30; // Скорость при разгоне

    /// <summary>
    /// Added on top of the normal slowdown while braking.
    /// </summary>
    public float SpeedOstanovkaGravity = 20f; //  Торможение движения при нажати на тормоз (Работает как дополнительное замедления для Zamedlenija)

    public float SpeedVyravnivanieVector = 1; //Скорость выставления новой точки движения  // Скорость выставления к новой правельной позиции

    public float SpeedRotationToWall = 2; // скорость поворота при авто повороте от платформы в которую она врезалась

    [Tooltip("Звук мотора для разных скинов")]
    public AudioClip SoundMotor; // Звук мотора для разных скинов


    /// <summary>
    /// In degrees; limits the turn the platform makes when the player lands on it.
    /// </summary>
    public float MaxAngleRotationToWall = 45f; // Ограничение на максимальный угол поворота платформы при падении на нее

    public float TimeZamedlenija = 1f; // Время в течении котрого бэкграунд замедляется после падения игрока в какой-либо поворот или на пулю

    public int CoinsNotAvailabledGift = 10; // Необходимое количество монет для того, чтобы можно было получить подарок

    /// <summary>
    /// Side hits cost less health than front hits, 2 against 5 by default.
    /// </summary>
    public int HelthSidesDamage = 2; // Нанесение урона по здоровью при ударе в боковые стенки

    public int HelthForwardDamage = 5; // Нанесение урона по здоровью при ударе в верхнею или нижнею стену

}
