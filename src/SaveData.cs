/*
 * Writes gold, diamond and each item count to PlayerPrefs, with item counts under the keys item0,
 * item1 and so on.
 */
using UnityEngine;

public class SaveData
{
    public static void save()
    {
        PlayerPrefs.SetInt("gold", GameData.gold);
        PlayerPrefs.SetInt("diamond", GameData.diamond);
        for (int i = 0; i < GameData.itemData.Length; i++)
        {
            PlayerPrefs.SetInt("item" + i, GameData.itemData[i].num);
        }
    }
}
