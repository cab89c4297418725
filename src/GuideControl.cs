/*
 * Shows tutorial steps by index; showGuide activates guide[id] on its first advance and then ends.
 */
using System.Collections;
using UnityEngine;

public class GuideControl : MonoBehaviour
{
    public static GuideControl Instance;

    public GameObject[] guide;

    void Awake()
    {
        Instance = this;
    }

    public IEnumerator showGuide(int id)
    {
        guide[id].SetActive(true);
        yield break;
    }
}
