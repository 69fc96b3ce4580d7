/*
 * Holds the GuideItem that drives this guide step.
 */
using com.think.manager.guide;

/// <summary>
/// 新手指引：图标（60306）。
/// </summary>
public class GuideIconView : SceneViewer
{
    public GuideItem GuideItem { get; set; }
}
