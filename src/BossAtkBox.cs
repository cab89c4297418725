using UnityEngine;

public class BossAtkBox : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; attack damage comes from this object's BossBase, or from its parent's when
    /// it has none.
    /// </summary>
    private Transform parent;
    public BossBase bossBase;

    private void Start()
    {
        parent = transform.parent;
    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            bossBase.isHit = true;//击中主角
            bossBase.hitCount++;//记录击中次数
            // BOSS2 still counts the hit before its start animation ends, but deals no damage and
            // keeps the box live until isBossStartAnim is true.
            if (bossBase.name == "BOSS2")
            {
                if (!bossBase.isBossStartAnim)
                {
                    return;
                }
            }
            if (parent.GetComponent<Boss1>() != null)
            {
                transform.parent.GetComponent<Boss1>().isAtkCharge = false;
            }
            BossBase sbossBase = parent.GetComponent<BossBase>();
            if (sbossBase == null)
            {
                sbossBase = parent.parent.GetComponent<BossBase>();
            }
            // Damage is the negated attack truncated to int, e.g. attack 12.7 gives setHit(-12,
            // ...).
            LevelControl.Instance.player.GetComponent<player>().setHit(-(int)sbossBase.attack, 1, null);
            // Boss id 2 only disables the collider, so the box stays active but cannot hit again
            // until OnEnable runs.
            if (bossBase != null && bossBase.id == 2)
            {
                gameObject.GetComponent<Collider>().enabled = false;
            }
            else if (bossBase != null && bossBase.name == "BOSS2")
            {
                bossBase.gameObject.GetComponent<Boss2>().move = false;
            }
            else
            {
                gameObject.SetActive(false);
            }
            if (bossBase.id == 0)
            {
                gameObject.SetActive(false);
            }
        }
        else if (bossBase != null && other.tag == "Map" && bossBase.name == "BOSS2")
        {
            // Before BOSS2's start animation finishes, touching the map reveals the parent's
            // second child and destroys this box one second later.
            if (!bossBase.isBossStartAnim)
            {
                transform.parent.GetChild(1).gameObject.SetActive(true);
                Destroy(gameObject, 1);
            }
        }
    }
    private void OnEnable()
    {
        // Turns the collider back on after the id 2 branch disabled it, so a re-enabled box can
        // hit again.
        gameObject.GetComponent<Collider>().enabled = true;
    }
}
