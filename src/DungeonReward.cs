/*
 * Assigning a resource names the sprite after its icon value and shows the count with a plus sign,
 * for example +50.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 关卡奖励的一项：图标和数量。
/// </summary>
public class DungeonReward : MonoBehaviour
{
    public UISprite spriteIcon;
    public UILabel labelNum;

    public ResourceResponse Response
    {
        set
        {
            ResourceResponse response = value;
            spriteIcon.spriteName = string.Empty + response.Icon;
            labelNum.text = "+" + response.Num;
        }
    }
}
