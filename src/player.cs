/*
 * Player health; setHit adds num to hp, so damage arrives as a negative num.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    public int hp = 100;

    public void setHit(int num, int type, GameObject from)
    {
        hp += num;
    }
}
