using UnityEngine;

/// <summary>
/// 格子基类。
/// </summary>
public class BaseItem : MonoBehaviour
{

}
