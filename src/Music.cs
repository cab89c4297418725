/*
 * Plays sounds by index; Instance() returns the object from the latest Awake, and playSound starts
 * sounds[id].
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    static Music instance;

    public AudioSource[] sounds;

    void Awake()
    {
        instance = this;
    }

    public static Music Instance()
    {
        return instance;
    }

    public void playSound(int id)
    {
        sounds[id].Play();
    }
}
