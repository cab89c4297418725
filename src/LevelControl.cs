/*
 * Holds the level singleton, its player object and a shared pause flag.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour
{
    public static LevelControl Instance;
    public static bool isPause;

    public GameObject player;

    void Awake()
    {
        Instance = this;
    }
}
