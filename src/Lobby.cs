/*
 * Lobby singleton holding two pack entry objects and a shared pack id.
 */
using UnityEngine;

public class Lobby : MonoBehaviour
{
    public static Lobby Instance;
    public static int libaoID;

    public GameObject libao1;//礼包3
    public GameObject libao2;//礼包4

    void Awake()
    {
        Instance = this;
    }
}
