/*
 * Holds the GuideItem that drives this guide step.
 */
using com.think.manager.guide;

/// <summary>
/// 新手指引：过场动画（50004）。
/// </summary>
public class GuideMovieView : SceneViewer
{
    public GuideItem GuideItem { get; set; }
}
