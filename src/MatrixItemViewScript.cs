/*
 * One cell of the formation grid. It shows a lock overlay and, for support cells, the current
 * probability, next probability and next gold cost. It takes dragged generals in OnDrop and
 * forwards them to its MatrixViewScript parent, and when its checkbox turns on it sends itself to
 * EventReceiver under FunctionName.
 */
using UnityEngine;

/// <summary>
/// 阵型里的一个格子：放武将、加锁、助阵格的概率和花费。
/// </summary>
public class MatrixItemViewScript : MonoBehaviour, IDroppable
{
    public GameObject objLock;
    public UILabel labelCruProb;
    public UILabel labelNextProb;
    public UILabel labelNextGold;

    /// <summary>
    /// 是否助阵格（第 9 到 11 格）。
    /// </summary>
    public bool IsZhuMatrix;

    private bool isLock;
    private GeneralListItemViewScript generalListItemViewer;

    public MatrixViewScript ParentViewer { get; set; }

    public GameObject EventReceiver { get; set; }

    public string FunctionName { get; set; }

    public byte Cell { get; set; }

    public bool IsLock
    {
        get { return isLock; }
        set
        {
            isLock = value;
            Utils.SetActive(objLock, isLock);
        }
    }

    /// <summary>
    /// 格子上的武将，放上时挂到格子下。
    /// </summary>
    public GeneralListItemViewScript GeneralListItemViewer
    {
        get { return generalListItemViewer; }
        set
        {
            generalListItemViewer = value;
            if (generalListItemViewer != null)
            {
                // Reparenting and zeroing the local position snap the dropped general onto this
                // cell; assigning null only clears the reference.
                generalListItemViewer.transform.parent = transform;
                generalListItemViewer.transform.localPosition = Vector3.zero;
            }
        }
    }

    public void SetZhuInfo(int cruProb, int nextProb, int nextGold)
    {
        labelCruProb.text = cruProb.ToString();
        labelNextProb.text = nextProb.ToString();
        labelNextGold.text = nextGold.ToString();
    }

    /// <summary>
    /// 拖来的武将：从阵中或从武将列表放到本格。
    /// </summary>
    public void OnDrop(GameObject go)
    {
        GeneralListItemViewScript glivs = go.GetComponent<GeneralListItemViewScript>();
        if (glivs == null || ParentViewer == null)
        {
            return;
        }
        if (isLock)
        {
            // A locked cell refuses the drop, and the general returns through its own Back.
            glivs.Back();
        }
        else if (glivs.Response.Cell < 12)
        {
            // A Cell below 12 means the general already sits in the formation; 12 or more is
            // handled as coming from the list.
            ParentViewer.PutGeneralFromMatrixToMatrix(glivs, this);
        }
        else
        {
            ParentViewer.PutGeneralFromListToMatrix(glivs, this);
        }
    }

    private void OnActivateMaxtrix(bool isChecked)
    {
        if (isChecked && EventReceiver != null)
        {
            // With DontRequireReceiver, an unhandled FunctionName is ignored instead of reported.
            EventReceiver.SendMessage(FunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
