using System.Collections.Generic;
using Xunit;

// J46 conquest map (the main city's regions: collect, recapture, collection), J47 world-map entry (its level check).
public class MapTests
{
    private const string MAP = "UI Root/ConquerMapViewScript(Clone)/";

    private static string[] Shows(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("刘备"));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void J46_ARegionsProduceIsCollectedThenItsCollectionScreenOpens()
    {
        string[] shows = Shows("show", "click " + MAP + "conquerMaps1", "show", "click " + MAP + "conquerMaps1", "show");
        Assert.Contains(MAP + "conquerMaps1/spriteCollectionFlag  sprite 10084", shows[1]);
        Assert.DoesNotContain(MAP + "conquerMaps1/spriteCollectionFlag", shows[2]);
        Assert.Contains(MAP + "conquerMaps1/Label - Award  label \"铜钱+500\"", shows[2]);
        Assert.DoesNotContain("MaterialCollectionViewScript(Clone)", shows[2]);
        Assert.Contains("UI Root/MaterialCollectionViewScript(Clone)/LabelCountyIntroduceName  label \"豫州\"", shows[3]);
    }

    [Fact]
    public void J46_APlunderedRegionShowsItsBannerAndIsRecaptured()
    {
        string[] shows = Shows("show", "click " + MAP + "conquerMaps0", "show", "click UI Root/PlunderEntranceViewer(Clone)/buttonBack", "show");
        Assert.Contains(MAP + "conquerMaps0/labelBannerName  label \"Dong Zhuo\"", shows[1]);
        Assert.Contains(MAP + "conquerMaps0/banner/spriteBannerIcon  sprite 3", shows[1]);
        Assert.DoesNotContain(MAP + "conquerMaps1/banner", shows[1]);
        Assert.Contains("UI Root/PlunderEntranceViewer(Clone)/labelMapName  label \"兖州\"", shows[2]);
        Assert.Contains("UI Root/PlunderEntranceViewer(Clone)/labelName  label \"Dong Zhuo\"", shows[2]);
        Assert.DoesNotContain("PlunderEntranceViewer", shows[3]);
    }
}
