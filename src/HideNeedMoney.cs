using UnityEngine;

public class HideNeedMoney : MonoBehaviour
{
    [HideInInspector]
    public int AllCoinsToLevel;
    // Awake runs inside Instantiate, so Menu.OpenLevel reads the coin count right after it
    void Awake()
    {
        // Child order index i must equal each coin's NumberCoins, because Money.Dob writes this
        // same key.
        Money[] AllCoins = gameObject.GetComponentsInChildren<Money>();
        AllCoinsToLevel = AllCoins.Length;
        for(int i = 0; i < AllCoins.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("LevelInProcess") + "Collected" + i.ToString()) == 1)
            {
                Destroy(AllCoins[i].gameObject);
            }
        }
    }
}
