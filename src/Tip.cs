/*
 * Detail tip for a debris item. Assigning the detail response stores it and writes its name,
 * description and icon; the numeric Icon_id is converted to a string and used as the sprite name.
 */
using System;
using com.think.messages;

/// <summary>
/// 碎片详情提示（60634）。
/// </summary>
public class Tip : SceneViewer
{
    public UILabel labelName;
    public UILabel labelDescription;
    public UISprite spriteIcon;

    private DebrisDetailResponse mDebrisDetailResponse;

    public DebrisDetailResponse MDebrisDetailResponse
    {
        get { return mDebrisDetailResponse; }
        set
        {
            mDebrisDetailResponse = value;
            labelName.text = value.Debris_name;
            labelDescription.text = value.Description;
            spriteIcon.spriteName = Convert.ToString(value.Icon_id);
        }
    }
}
