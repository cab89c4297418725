/*
 * Shared boss state: id, attack strength, hit flag and count, and opening-animation flag.
 */
using UnityEngine;

public class BossBase : MonoBehaviour
{
    public int id;
    public float attack;//攻击力
    public bool isHit;
    public int hitCount;
    public bool isBossStartAnim;//开场动画结束
}
