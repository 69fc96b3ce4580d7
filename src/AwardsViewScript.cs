/*
 * On start it shows how many entries GameCache.awards holds. Init can be called again to refresh
 * the count.
 */
using UnityEngine;

public class AwardsViewScript : SceneViewer
{
    public GameObject mParnt;
    public UILabel labelCount;

    protected override void _OnStart()
    {
        base._OnStart();
        Init();
    }

    public void Init()
    {
        labelCount.text = GameCache.awards.Count.ToString();
    }
}
