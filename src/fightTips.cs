/*
 * Init stores two ids and calls Utils.SetActive with true on its own object; Hide passes false and
 * leaves the stored ids as they were.
 */
using UnityEngine;

/// <summary>
/// 世界地图上的国战提示。
/// </summary>
public class fightTips : MonoBehaviour
{
    private int startId;
    private int fightClanId;

    public void Init(int startId, int fightClanId)
    {
        this.startId = startId;
        this.fightClanId = fightClanId;
        Utils.SetActive(gameObject, true);
    }

    public void Hide()
    {
        Utils.SetActive(gameObject, false);
    }
}
