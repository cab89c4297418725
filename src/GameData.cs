/*
 * Keeps game state as statics: remote switches, progress, gold, diamonds, item counts and
 * achievement counters, read and written by shop, packs and saving. The instance, set in Awake,
 * only serves tips and skin grants.
 */
using UnityEngine;
using UnityEngine.UI;

public struct ItemData
{
    public int num;
}

public class GameData : MonoBehaviour
{
    public static GameData Instance;

    // Remote settings, 0 = off.
    public static int kaiguan_1;
    public static int kaiguan_2;
    public static int kaiguan_3;
    public static int kaiguan_7;
    public static int kaiguan_moni1_17;
    public static int kaiguan_moni2_18;

    public static int guideProgress;
    public static int isBuyXinShouBox;
    public static int gold;
    public static int diamond;

    // 0 医疗包, 1 援护攻击, 2 手雷
    public static ItemData[] itemData = new ItemData[3];
    public static int[] chengjiu = new int[13];

    void Awake()
    {
        Instance = this;
    }

    public static Color getColor()
    {
        // b is left at 0, giving (1, 0.85, 0).
        return new Color { r = 1f, g = 0.85f };
    }

    public static void setChengjiu(int id, int num, int type)
    {
        // Type 0 adds, any other type overwrites: with chengjiu[11] at 3, setChengjiu(11, 1, 0)
        // gives 4, while type 1 gives 1.
        if (type == 0)
        {
            chengjiu[id] += num;
        }
        else
        {
            chengjiu[id] = num;
        }
    }

    public void buyHeroOK(int id)
    {
        // id indexes a three-entry array, so only 0 to 2 are valid.
        GameBean.pifuBean[id].yongyou = 1;
    }

    public void openTips1(Transform parent, string text)
    {
        // The state line reads such tips as children of the given parent.
        GameObject tips = new GameObject("tips");
        tips.AddComponent<Text>().text = text;
        tips.transform.SetParent(parent);
    }
}
