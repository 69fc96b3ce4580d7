using System.Collections.Generic;
using Xunit;

// Conquest map (the main city's regions: collect, recapture, collection), the world map (its panel, kill ranking, a
// country's region).
public class MapTests
{
    private const string MAP = "UI Root/ConquerMapViewScript(Clone)/";

    /// <summary>
    /// Adds the steps that reach the main city first. The output is split on the bare "UI Root"
    /// line, so shows[0] holds everything before the first show and shows[n] is the nth show.
    /// </summary>
    private static string[] Shows(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("刘备"));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void ARegionsProduceIsCollectedThenItsCollectionScreenOpens()
    {
        // The same region is clicked twice. The first click collects its produce and stays on the
        // map; only the second opens the collection screen.
        string[] shows = Shows("show", "click " + MAP + "conquerMaps1", "show", "click " + MAP + "conquerMaps1", "show");
        Assert.Contains(MAP + "conquerMaps1/spriteCollectionFlag  sprite 10084", shows[1]);
        Assert.DoesNotContain(MAP + "conquerMaps1/spriteCollectionFlag", shows[2]);
        Assert.Contains(MAP + "conquerMaps1/Label - Award  label \"铜钱+500\"", shows[2]);
        Assert.DoesNotContain("MaterialCollectionViewScript(Clone)", shows[2]);
        Assert.Contains("UI Root/MaterialCollectionViewScript(Clone)/LabelCountyIntroduceName  label \"豫州\"", shows[3]);
    }

    [Fact]
    public void APlunderedRegionShowsItsBannerAndIsRecaptured()
    {
        // shows[1] is the map before the click, shows[2] the plunder screen, and shows[3] the map
        // after its back button.
        string[] shows = Shows("show", "click " + MAP + "conquerMaps0", "show", "click UI Root/PlunderEntranceViewer(Clone)/buttonBack", "show");
        Assert.Contains(MAP + "conquerMaps0/labelBannerName  label \"Dong Zhuo\"", shows[1]);
        Assert.Contains(MAP + "conquerMaps0/banner/spriteBannerIcon  sprite 3", shows[1]);
        Assert.DoesNotContain(MAP + "conquerMaps1/banner", shows[1]);
        Assert.Contains("UI Root/PlunderEntranceViewer(Clone)/labelMapName  label \"兖州\"", shows[2]);
        Assert.Contains("UI Root/PlunderEntranceViewer(Clone)/labelName  label \"Dong Zhuo\"", shows[2]);
        Assert.DoesNotContain("PlunderEntranceViewer", shows[3]);
    }

    [Fact]
    public void TheWorldButtonOpensTheWorldMapWithItsPanelRankingAndRegions()
    {
        const string MAIN = MAP + "ComponentParents0/MainUI(Clone)/";
        const string RANK = "UI Root/StandingWorldScript(Clone)/grid/SkillNumItem(Clone)";
        // Starts in a country rather than at the main city, so the world map has owned regions and
        // a kill ranking to show.
        List<string> all = new List<string>(Game.IN_COUNTRY);
        // Each show comes after a wait, so the screen just opened has finished loading; the
        // LoadingViewScript assert checks this.
        all.AddRange(new string[] { "click " + MAIN + "rightButtons6", "wait 2", "show", "click " + MAIN + "rightButtons7", "wait 1", "show",
            "click UI Root/StandingWorldScript(Clone)/buttonBack", "click " + MAP + "conquerMaps4", "wait 1", "show" });
        string[] shows = Game.Play(all.ToArray()).Split("UI Root\n");
        Assert.Contains(MAIN + "m_countryCount  label \"拥有州郡：3座\"", shows[1]);
        Assert.Contains(MAIN + "m_GetButton/Label  label \"领取\"", shows[1]);
        Assert.Contains(MAIN + "Banner/72040(Clone)", shows[1]);
        Assert.DoesNotContain("LoadingViewScript", shows[1]);
        Assert.Contains(RANK + "/labelName  label \"Lu Bu\"", shows[2]);
        Assert.Contains(RANK + "#2/labelCountry  label \"魏\"", shows[2]);
        Assert.Contains("UI Root/CountryViewer(Clone)/transCountry/CountryDetail(Clone)", shows[3]);
    }
}
