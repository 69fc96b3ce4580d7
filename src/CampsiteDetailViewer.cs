/*
 * Scene viewer with a grid whose InitList looks up the campsite-detail prefab through
 * PrefabComponentManager.
 */
using com.think.data.prefab;
using UnityEngine;

public class CampsiteDetailViewer : SceneViewer
{
    public UIGrid grid;

    private void InitList()
    {
        UnityEngine.Object Prefab = PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_FIGHT_CAMPSITE_DETAIL);
    }
}
