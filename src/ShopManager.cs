using UnityEngine;

/// <summary>
/// Окна магазина
/// </summary>
public class ShopManager : MonoBehaviour
{
    public Menu MenuScr;
    public Animator WindowNoADS; // Окно покупки отключения рекламы

    public void ClosedWindowNoADS()
    {
        WindowNoADS.Play("Closed");
        MenuScr.VisibledNoADS = false;
    }
}
