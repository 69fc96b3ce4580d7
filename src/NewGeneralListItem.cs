using UnityEngine;
using com.think.messages;

/// <summary>
/// 背包界面里的一个侠客。
/// </summary>
public class NewGeneralListItem : MonoBehaviour
{
    public GeneralResponse Response { get; set; }
}
