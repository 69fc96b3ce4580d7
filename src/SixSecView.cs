/*
 * A guide view that only holds the GuideItem it is given.
 */
using com.think.manager.guide;

/// <summary>
/// 新手指引（50125，指引类型20）。
/// </summary>
public class SixSecView : SceneViewer
{
    public GuideItem GuideItem { get; set; }
}
