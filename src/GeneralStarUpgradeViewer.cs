/*
 * Holds star bag data. A dragged star is dropped onto a cell by reparenting it there and zeroing
 * its local position.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 将星升级界面：把将星拖到星位（GeneralStarCell）上。
/// </summary>
public class GeneralStarUpgradeViewer : SceneViewer
{
    public PlayerStarBagResponse StarList { get; set; }

    public StarBagResponse StarBag { get; set; }

    public StarDetailResponse StarDetail { get; set; }

    public void OperationStar(GeneralStarItem star, GeneralStarCell cell)
    {
        star.transform.parent = cell.transform;
        star.transform.localPosition = Vector3.zero;
    }
}
