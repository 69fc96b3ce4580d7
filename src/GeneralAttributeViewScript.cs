/*
 * Shows a general's name and level, so level 12 appears as "12级". The setter reads the response at
 * once, so it needs a non-null value.
 */
using com.think.messages;

/// <summary>
/// 武将属性界面（60038/60039）。
/// </summary>
public class GeneralAttributeViewScript : SceneViewer
{
    public UILabel labelName;
    public UILabel labelLevel;

    private GeneralResponse response;

    public GeneralResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelName.text = response.Name;
            labelLevel.text = response.Level + "级";
        }
    }
}
