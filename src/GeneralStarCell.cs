/*
 * Drop target: a dropped object carrying a GeneralStarItem is passed, with this cell, to the
 * parent's OperationStar; other drops are ignored.
 */
using UnityEngine;

public class GeneralStarCell : MonoBehaviour, IDroppable
{
    public GeneralStarUpgradeViewer MParnt;
    public byte CellType;

    public void OnDrop(GameObject go)
    {
        GeneralStarItem gsItem = go.GetComponent<GeneralStarItem>();
        if (gsItem != null)
        {
            MParnt.OperationStar(gsItem, this);
        }
    }
}
