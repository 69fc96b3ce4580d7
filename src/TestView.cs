/*
 * LoadHelp asks AssetBundleLoader to load the "Scene - Conquer" asset; Start does nothing.
 */
using UnityEngine;

public class TestView : MonoBehaviour {

    void Start()
    {
    }

    private void LoadHelp()
    {
        AssetBundleLoader.Instance.loadAsset("Scene - Conquer");
    }
}
