using UnityEngine;

/// <summary>
/// 可接收拖放的物体。
/// </summary>
public interface IDroppable
{
    void OnDrop(GameObject go);
}
