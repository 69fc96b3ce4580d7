using System.Collections.Generic;
using Xunit;

// Recruit (five at once, exchange-recruit, first-pay preview) and train generals, from the main city's buttons.
public class RecruitTests
{
    const string RECRUIT = "UI Root/GeneralRecruitViewScript(Clone)/";
    const string EXCHANGE = "UI Root/RecruitViewScript(Clone)/grid/";
    const string TRAIN = "UI Root/TrainView(Clone)/";
    const string SELECT = "UI Root/TrainSelectView(Clone)/";

    // the main city, then the commands; returns each show's output
    static string[] Play(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("赵云"));
        all.AddRange(commands);
        // Splitting on the bare "UI Root" line leaves shows[0] for what came before the first
        // show, so shows[n] is the nth show.
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void FiveAtOnceFlipsFiveCardsAndOffersTheQuickExile()
    {
        string[] shows = Play(Game.FunctionButton(60017), "click " + RECRUIT + "buttonFive", "wait 3", "show");
        // An unsuffixed path is the first of its same-named siblings and "#5" the fifth, so these
        // are the first and last of the five cards.
        Assert.Contains(RECRUIT + "fiveCountWin/grid/GeneralRecruitItemScript(Clone)/labelName  label \"Guan Yu\"", shows[1]);
        Assert.Contains(RECRUIT + "fiveCountWin/grid/GeneralRecruitItemScript(Clone)#5/labelName  label \"Zhuge Liang\"", shows[1]);
        Assert.Contains(RECRUIT + "fiveCountWin/button/label  label \"快速充军\"", shows[1]);
        Assert.Contains(RECRUIT + "labelConsume  label \"50\"", shows[1]);
        Assert.DoesNotContain(RECRUIT + "buttonFive", shows[1]);
    }

    [Fact]
    public void ExchangeTabGroupsGeneralsByPriceAndMarksOwnedOnesWithoutLosingThem()
    {
        // Five-at-once is recruited first and closed with its normal button, so the exchange tab
        // has owned generals to mark. The training screen afterwards shows that marking them did
        // not remove them from the general list.
        string[] shows = Play(Game.FunctionButton(60017), "click " + RECRUIT + "buttonFive", "click " + RECRUIT + "fiveCountWin/buttonNormal",
            "click " + RECRUIT + "ComponentParents0/FrameWorkViewScript(Clone)/navipanes1", "click " + EXCHANGE + "RecruitListViewScript(Clone)#2",
            "show", Game.FunctionButton(61102),
            "click " + TRAIN + "trainItems0/openGroup", "show");
        Assert.Contains(EXCHANGE + "RecruitListViewScript(Clone)/labelTip  label \"100将魂\"", shows[1]);
        Assert.Contains("UI Root/RecruitViewScript(Clone)/ComponentParents0/FrameWorkViewScript(Clone)/btnHelp/hightLight", shows[1]);
        Assert.Contains(EXCHANGE + "RecruitListViewScript(Clone)#3/grid/RecruitItemViewScript(Clone)/labelName  label \"Zhuge Liang\"", shows[1]);
        Assert.Contains(EXCHANGE + "RecruitListViewScript(Clone)/grid/RecruitItemViewScript(Clone)/spriteHasRecruit", shows[1]);
        Assert.DoesNotContain(EXCHANGE + "RecruitListViewScript(Clone)/grid/RecruitItemViewScript(Clone)#2/spriteHasRecruit", shows[1]);
        Assert.Contains("UI Root/RecruitViewScript(Clone)/labelGroupInfo  label \"武将数量3/0\"", shows[1]);
        Assert.Contains(SELECT + "generalListGroup/grid/GeneralListItem-0/labelName  label \"Guan Yu\"", shows[2]);
    }

    [Fact]
    public void ATrainedGeneralsCountdownRunsUntilFinishedNow()
    {
        string[] shows = Play(Game.FunctionButton(61102), "click " + TRAIN + "trainItems1/openGroup",
            "click " + SELECT + "generalListGroup/grid/GeneralListItem-a#2", "show", "click " + SELECT + "objXunLianButton", "show",
            "wait 3", "show", "click " + TRAIN + "trainCd/button", "show");
        Assert.Contains(SELECT + "labelName  label \"[ffdb8b]当前练兵操典：[-]初级操典\"", shows[1]);
        Assert.Contains(SELECT + "labelGeneralExp  label \"Zhao Yun[ffd88b]升级还需经验：[00ff00]70[-]\"", shows[1]);
        Assert.DoesNotContain("TrainSelectView", shows[2]);
        // Training starts a one-minute countdown. After the wait 3 the assert expects 00:00:56,
        // four seconds down rather than three.
        Assert.Contains(TRAIN + "trainItems1/labelCd  label \"00:01:00\"", shows[2]);
        Assert.Contains(TRAIN + "generalInfo/labelRate  label \"30/100\"", shows[2]);
        Assert.Contains(TRAIN + "trainCd/labelButton  label \"立即完成\"", shows[2]);
        Assert.Contains(TRAIN + "trainItems1/labelCd  label \"00:00:56\"", shows[3]);
        Assert.DoesNotContain(TRAIN + "trainItems1/cdGroup", shows[4]);
    }

    [Fact]
    public void ACountdownThatRunsOutOffersTrainingAgain()
    {
        string[] shows = Play(Game.FunctionButton(61102), "click " + TRAIN + "trainItems1/openGroup",
            "click " + SELECT + "generalListGroup/grid/GeneralListItem-a#2", "click " + SELECT + "objXunLianButton", "wait 62", "show");
        Assert.Contains(TRAIN + "trainCd/labelButton  label \"开始训练\"", shows[1]);
        Assert.DoesNotContain(TRAIN + "trainCd/labelCdTime", shows[1]);
    }

    [Fact]
    public void AGeneralAtThePlayersLevelIsNotTrained()
    {
        // Unlike GeneralListItem-a#2 above, GeneralListItem-0 is refused with the level-cap
        // notice, and the select screen stays open.
        string[] shows = Play(Game.FunctionButton(61102), "click " + TRAIN + "trainItems0/openGroup",
            "click " + SELECT + "generalListGroup/grid/GeneralListItem-0", "click " + SELECT + "objXunLianButton", "show");
        Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"该武将已达等级上限无法训练\"", shows[1]);
        Assert.Contains(SELECT + "generalListGroup", shows[1]);
        Assert.DoesNotContain(TRAIN + "trainItems0/cdGroup", shows[1]);
    }
}

// The first-pay generals preview comes unasked from the server: the test's own call has the stand-in push it.
[Collection("one game in this process")]
public class FirstPayTests
{
    [Fact]
    public void TheFirstPayPreviewListsItsGeneralsAndShowsThePickedOne()
    {
        // One game serves all three Play calls, so the push arrives after the main city is reached
        // and before the click. This class shares its collection name with ScreenTests, so xUnit
        // never runs the two at the same time.
        using (Game.Server server = new Game.Server())
        {
            server.Play(Game.ToMainCity("赵云"));
            server.Push("FirstPayGeneralListResponse");
            server.Play("click UI Root/GeneralListAttributeViewScript(Clone)/grid/GeneralListItem-0#2");
            string shown = server.Play("show");
            Assert.Contains("UI Root/GeneralListAttributeViewScript(Clone)/grid/GeneralListItem-0/labelName  label \"Lu Bu\"", shown);
            Assert.Contains("UI Root/GeneralListAttributeViewScript(Clone)/labelName  label \"Diao Chan\"", shown);
        }
    }
}
