/*
 * Shows item counts on the level HUD and holds the tutorial step; setItemNum copies each GameData
 * count into its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHUD : MonoBehaviour
{
    public static GameHUD Instance;
    public static int yindaoID;//引导步骤

    public Text[] itemNum;

    void Awake()
    {
        Instance = this;
    }

    public void setItemNum()
    {
        for (int i = 0; i < itemNum.Length; i++)
        {
            itemNum[i].text = GameData.itemData[i].num.ToString();
        }
    }
}
