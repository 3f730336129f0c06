using UnityEngine;

public class HideNeedMoney : MonoBehaviour
{
    [HideInInspector]
    public int AllCoinsToLevel;
    // Start is called before the first frame update
    void Start()
    {
        // Child order index i must equal each coin's NumberCoins, because Money.Dob writes this
        // same key.
        Money[] AllCoins = gameObject.GetComponentsInChildren<Money>();
        for(int i = 0; i < AllCoins.Length; i++)
        {
            if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("LevelInProcess") + "Collected" + i.ToString()) == 1)
            {
                Destroy(AllCoins[i].gameObject);
            }
        }
    }
}
