/*
 * Holds the GuideItem that drives this guide step.
 */
using com.think.manager.guide;

/// <summary>
/// 新手指引：领钱（60302）。
/// </summary>
public class GuideMoneyView : SceneViewer
{
    public GuideItem GuideItem { get; set; }
}
