using System.Collections.Generic;
using Xunit;

// Region intro and material collection, country notices and the country screen (the area cities have no
// opener: no request asks for CtiyAreaResponse and no response code carries it).
// A country's notices and invitations come unasked from the server: the test's own call has the stand-in push them,
// so those tests run the host in this process.
[Collection("one game in this process")]
public class CountryTests
{
    private const string MAP = "UI Root/ConquerMapViewScript(Clone)/";
    private const string INTRO = "UI Root/CountyIntroduceViewScript(Clone)/";
    private const string COLLECT = "UI Root/MaterialCollectionViewScript(Clone)/";
    private const string ITEM = COLLECT + "table/MaterialCollectionItemScript(Clone)/";
    private const string TIP = "UI Root/NoticeSceneView/labelContent  label ";
    private const string BOARD = "UI Root/AnnouncementViewer2(Clone)/";
    private const string COUNTRY = "UI Root/CountryViewer(Clone)/transCountry/";

    /// <summary>
    /// Every case starts here. The announcement board that is up on entering the main city is
    /// closed first, and the one-second wait comes before the case's own commands.
    /// </summary>
    private static string[] InCity(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("刘备"));
        all.Add("click " + BOARD + "mBtnBack");
        all.Add("wait 1");
        all.AddRange(commands);
        return all.ToArray();
    }

    [Fact]
    public void ALockedRegionShowsItsIntroduction()
    {
        // Each show's output starts with "UI Root\n". Index 0 of the split is whatever came before
        // the first show, so shows[1] is the intro and shows[2] is the screen after its back
        // button.
        string[] shows = Game.Play(InCity("click " + MAP + "conquerMaps4", "show", "click " + INTRO + "buttonBack", "show")).Split("UI Root\n");
        Assert.Contains(INTRO + "labelTitleName  label \"青州\"", shows[1]);
        Assert.Contains(INTRO + "labelBossName  label \"Yellow Turbans\"", shows[1]);
        Assert.Contains(INTRO + "labelReward0  label \"铜钱+500\"", shows[1]);
        Assert.Contains(INTRO + "spriteReward0  sprite 10084", shows[1]);
        Assert.Contains(INTRO + "labelReward1  label \"Bronze sword\"", shows[1]);
        // The second reward has a label but no icon. Only reward 0 draws a sprite.
        Assert.DoesNotContain(INTRO + "spriteReward1", shows[1]);
        Assert.DoesNotContain("CountyIntroduceViewScript", shows[2]);
    }

    /// <summary>
    /// The first send is tried with 0 of 50 tokens and only raises the tip. After buying, the same
    /// send at 10/50 opens the detail view.
    /// </summary>
    [Fact]
    public void AConqueredRegionListsItsMaterialsAndSendingNeedsTokens()
    {
        // the first click collects the region's produce, the second opens its materials
        string[] shows = Game.Play(InCity("click " + MAP + "conquerMaps1", "click " + MAP + "conquerMaps1", "click " + ITEM + "buttonSend", "show",
            "click " + COLLECT + "buttonBuyToken", "click " + ITEM + "buttonSend", "show",
            "click UI Root/MaterialDetailViewScript(Clone)/buttonBack", "click " + COLLECT + "buttonLockFunction", "show")).Split("UI Root\n");
        Assert.Contains(COLLECT + "labelTitle  label \"豫州特产\"", shows[1]);
        Assert.Contains(ITEM + "labelName  label \"Iron ore\"", shows[1]);
        Assert.Contains(COLLECT + "table/MaterialCollectionItemScript(Clone)#2/labelName  label \"Warhorse\"", shows[1]);
        Assert.Contains(COLLECT + "labelToken  label \"0/50\"", shows[1]);
        Assert.Contains(TIP + "\"军令数量不足\"", shows[1]);
        Assert.DoesNotContain("MaterialDetailViewScript", shows[1]);
        Assert.Contains(COLLECT + "labelToken  label \"10/50\"", shows[2]);
        Assert.Contains("UI Root/MaterialDetailViewScript(Clone)/labelName  label \"Iron ore\"", shows[2]);
        Assert.Contains("UI Root/MaterialDetailViewScript(Clone)/labelNum  label \"数量：3\"", shows[2]);
        Assert.DoesNotContain("MaterialDetailViewScript", shows[3]);
        Assert.Contains(TIP + "\"功能未开放\"", shows[3]);
    }

    [Fact]
    public void TheCurrentRegionOpensItsDungeonNotTheMaterials()
    {
        // conquerMaps2 is the current region, so its dungeon opens. Neither the materials nor the
        // intro may appear.
        string shown = Game.Play(InCity("click " + MAP + "conquerMaps2", "show"));
        Assert.DoesNotContain("MaterialCollectionViewScript", shown);
        Assert.DoesNotContain("CountyIntroduceViewScript", shown);
    }

    [Fact]
    public void ACountryNoticeButtonOpensTheNoticesAndEntersTheCountry()
    {
        using (Game.Server server = new Game.Server())
        {
            // Pushes are made between plays, so each show only reflects the responses pushed
            // before it.
            server.Play(InCity());
            server.Push("ClanNoticeListResponse");
            string button = server.Play("show");
            // The button alone comes with the push. The board opens on its click, and the country
            // notices sit under the annTypeButtons3 tab.
            server.Play("click UI Root/NoticeSceneView/NoticeButtonCountry(Clone)/tranButton", "wait 1",
                "click " + BOARD + "annTypeButtons3", "wait 1");
            string notices = server.Play("show");
            server.Play("click " + BOARD + "nCountry/buttonInCountry", "wait 1");
            string country = server.Play("show");
            Assert.Contains("UI Root/NoticeSceneView/NoticeButtonCountry(Clone)/tranButton", button);
            Assert.DoesNotContain("AnnouncementViewer2", button);
            Assert.DoesNotContain("NoticeButtonCountry", notices);
            Assert.Contains(BOARD + "nCountry/labelCountryName  label \"Wei\"", notices);
            Assert.Contains(BOARD + "nCountry/spriteCountry  sprite 04", notices);
            Assert.Contains(BOARD + "nCountry/uGrid/99999998/labelContent  label \"Muster at Xuchang.\"", notices);
            Assert.Contains(BOARD + "nCountry/uGrid/99999997/labelContent  label \"Taxes are halved.\"", notices);
            // Entering the country closes the board and opens the country screen on its detail.
            Assert.DoesNotContain("AnnouncementViewer2", country);
            Assert.Contains(COUNTRY + "CountryDetail(Clone)", country);
        }
    }

    [Fact]
    public void InvitationsShowTheEntranceAndTheCountryListReplacesItWithTheDetail()
    {
        using (Game.Server server = new Game.Server())
        {
            server.Play(InCity());
            // The order of the two pushes is what is checked. The invitations alone give the
            // entrance, and the country list that follows replaces it with the detail.
            server.Push("ClanInviteListResponse");
            string invites = server.Play("show");
            server.Push("ClanListResponse");
            string list = server.Play("show");
            Assert.Contains(COUNTRY + "CountryEntranceView(Clone)", invites);
            Assert.DoesNotContain("CountryDetail", invites);
            Assert.DoesNotContain("CountryEntranceView", list);
            Assert.Contains(COUNTRY + "CountryDetail(Clone)", list);
        }
    }
}
