/*
 * Tracks one function button's notice state and shows its highlight object whenever the state is
 * non-zero. State changes are reported upwards to parent objects. A click clears the state locally
 * without reporting it.
 */
using UnityEngine;

/// <summary>
/// 功能按钮上的提示：按状态显示或关闭高亮。
/// </summary>
public class FunctionNotify : MonoBehaviour
{
    /// <summary>
    /// 高亮物体（按钮上的提示光效）。
    /// </summary>
    public GameObject hightLight;
    public int functionId;
    public int hightLightType;

    /// <summary>
    /// Starts at 0, so a first SetState(0) is ignored unless it is forced.
    /// </summary>
    private byte state;

    public int FunctionId
    {
        get { return functionId; }
        set { functionId = value; }
    }

    /// <summary>
    /// 状态：0无提示，其他显示提示（3可收集）。
    /// </summary>
    public void SetState(byte state)
    {
        SetState(state, 0, false);
    }

    public void SetState(byte state, byte type)
    {
        SetState(state, type, false);
    }

    public void SetState(byte state, byte type, bool force)
    {
        // Repeated states are ignored unless force is set. The type is stored only when a call
        // gets past this check.
        if (!force && this.state == state)
        {
            return;
        }
        this.state = state;
        hightLightType = type;
        // 状态变化告诉上级界面（主界面播放按钮动画）
        gameObject.SendMessageUpwards("OnChangeNotifyState", this, SendMessageOptions.DontRequireReceiver);
        if (state == 0)
        {
            CloseHightLight();
        }
        else
        {
            createHightLight();
        }
    }

    public void createHightLight()
    {
        Utils.SetActive(hightLight, true);
    }

    public void CloseHightLight()
    {
        Utils.SetActive(hightLight, false);
    }

    /// <summary>
    /// 玩家点了这个功能：提示已看过。
    /// </summary>
    public void CallbackNotify()
    {
        // The state is reset without notifying parents. A later SetState(3) therefore counts as a
        // change and shows the highlight again.
        state = 0;
        CloseHightLight();
    }
}
