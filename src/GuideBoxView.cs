/*
 * Holds the GuideItem that drives this guide step.
 */
using com.think.manager.guide;

/// <summary>
/// 新手指引：宝箱（60303）。
/// </summary>
public class GuideBoxView : SceneViewer
{
    public GuideItem GuideItem { get; set; }
}
