/*
 * Shop singleton that opens its panel on one page and adds bought gold or diamonds to the totals.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public static Shop Instance;

    public GameObject shopPanel;
    public GameObject[] page;//0 金币, 1 钻石
    public int[] goldNum = { 1000, 5000, 12000 };
    public int[] diamondNum = { 60, 300, 680 };

    void Awake()
    {
        Instance = this;
    }

    public void openShop(int id)
    {
        shopPanel.SetActive(true);
        // Only page id stays visible: openShop(1) shows the diamond page and hides the gold page,
        // and an id outside the range hides both.
        for (int i = 0; i < page.Length; i++)
        {
            page[i].SetActive(i == id);
        }
    }

    public void buyGoldOK(int id)
    {
        // id picks the pack size: buyGoldOK(2) adds 12000, so buyGoldOK(3) would run past the
        // array.
        Gold.setGold(GameData.gold + goldNum[id]);
    }

    public void buyDiamondOK(int id)
    {
        Diamond.setDiamond(GameData.diamond + diamondNum[id]);
    }
}
