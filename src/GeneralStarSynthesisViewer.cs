/*
 * Holds the player's star bag list and a single star bag.
 */
using com.think.messages;

/// <summary>
/// 将星合成界面。
/// </summary>
public class GeneralStarSynthesisViewer : SceneViewer
{
    public PlayerStarBagResponse StarList { get; set; }

    public StarBagResponse StarBag { get; set; }
}
