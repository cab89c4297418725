/*
 * Map singleton whose buyLibaoOK hides libao1 once skin 1 is owned and libao2 once skin 2 is
 * owned; an owned flag of 1 is the only value that counts.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
    public static Map Instance;

    public GameObject libao1;//礼包3
    public GameObject libao2;//礼包4

    void Awake()
    {
        Instance = this;
    }

    public void buyLibaoOK()
    {
        if (GameBean.pifuBean[1].yongyou == 1)
        {
            libao1.SetActive(false);
        }
        if (GameBean.pifuBean[2].yongyou == 1)
        {
            libao2.SetActive(false);
        }
    }
}
