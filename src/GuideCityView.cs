/*
 * Holds the GuideItem that drives this guide step.
 */
using com.think.manager.guide;

/// <summary>
/// 新手指引：城池（60304）。
/// </summary>
public class GuideCityView : SceneViewer
{
    public GuideItem GuideItem { get; set; }
}
