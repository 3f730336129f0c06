using StoreSdk;
using UnityEngine;

/// <summary>
/// Покупки за реальные деньги, ищется по тегу "Pur"
/// </summary>
public class Purchaser20 : MonoBehaviour
{
    public string ProductThreeSkin = "three_skin";
    public SelectedSkin SelSkin;
    public Menu MenuScr;

    public void BuyThreeSkin()
    {
        Store.Buy(ProductThreeSkin, (paid) =>
        {
            if (paid)
            {
                PlayerPrefs.SetInt("BuyThreeSkin", 1); // Фиксация покупки
                SelSkin.SelectedSkinVoid(2); // Сразу надеваем купленный скин
            }
            // Окно подтверждения закрывается и кнопки снова работают
            SelSkin.GetComponent<Animator>().Play("BuyClosed");
            MenuScr.NoAction = false;
        });
    }
}
