using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Xunit;

// Announcements, offline customer service.
public class GuideTests
{
    private const string BOARD = "UI Root/AnnouncementViewer2(Clone)/";
    private const string SERVICE = "UI Root/CustomerServiceViewScript(Clone)/";

    // the main city, then these commands
    private static string[] InCity(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("Tester"));
        all.AddRange(commands);
        return all.ToArray();
    }

    [Fact]
    public void TheBoardOpensOnEnteringTheGameAndItsTabsSwitch()
    {
        // The board opens by itself on entering the game, so the first show needs no click.
        string[] shows = Game.Play(InCity("show", "click " + BOARD + "annTypeButtons1", "wait 1", "show")).Split("UI Root\n");
        Assert.Contains(BOARD + "labelTitle  label \"天下大事\"", shows[1]);
        Assert.Contains(BOARD + "labelTempContent  label \"Server maintenance at 10:00.\"", shows[1]);
        // The text tab has no third tab button and no detail button.
        Assert.Contains(BOARD + "annTypeButtons2/spriteForce  sprite 20851", shows[1]);
        Assert.DoesNotContain(BOARD + "annTypeButtons3", shows[1]);
        Assert.DoesNotContain(BOARD + "detailButton", shows[1]);
        // A list tab fills the table with rows named by two-digit index.
        Assert.Contains(BOARD + "labelTitle  label \"全服活动\"", shows[2]);
        Assert.Contains(BOARD + "table/AnnouncementItem(Clone)00/labelTitle  label \"Double rewards\"", shows[2]);
        Assert.Contains(BOARD + "table/AnnouncementItem(Clone)01/labelContent  label \"A gift for every recharge.\"", shows[2]);
        // The text tab's content is cleared while a list tab is shown.
        Assert.Contains(BOARD + "labelTempContent  label \"\"", shows[2]);
    }

    [Fact]
    public void DetailsUnfoldAllItemsAnArrowOneAndBackClosesTheBoard()
    {
        string[] shows = Game.Play(InCity(
            "click " + BOARD + "annTypeButtons2", "wait 1",
            "click " + BOARD + "detailButton",
            "click " + BOARD + "table/AnnouncementItem(Clone)00/spriteArrow",
            "show",
            "click " + BOARD + "mBtnBack",
            "show")).Split("UI Root\n");
        Assert.Contains(BOARD + "labelTitle  label \"新服活动\"", shows[1]);
        Assert.Contains(BOARD + "labelInfoButton  label \"折叠\"", shows[1]);
        Assert.Contains(BOARD + "table/AnnouncementItem(Clone)00/labelTitle  label \"New server race\"", shows[1]);
        Assert.Contains(BOARD + "table/AnnouncementItem(Clone)00/spriteArrow  checkbox on", shows[1]);
        // Back closes the board and leaves the main city showing.
        Assert.DoesNotContain("AnnouncementViewer2", shows[2]);
        Assert.Contains(Game.MAIN_UI + "labelPlayerName  label \"Tester\"", shows[2]);
    }

    [Fact]
    public void BackOnTheTextTabTheListItemsAreGone()
    {
        string shown = Game.Play(InCity(
            "click " + BOARD + "annTypeButtons1", "wait 1", "click " + BOARD + "annTypeButtons0", "wait 1", "show"));
        Assert.Contains(BOARD + "labelTitle  label \"天下大事\"", shown);
        Assert.Contains(BOARD + "labelTempContent  label \"Server maintenance at 10:00.\"", shown);
        Assert.DoesNotContain("AnnouncementItem", shown);
    }

    [Fact]
    public void CustomerServiceListsRepliesAndTheSubmittedQuestion()
    {
        string[] shows = Game.Play(InCity(
            Game.FunctionButton(SceneID.OfflineCustomerServiceView), "show",
            "click " + SERVICE + "buttonIndex2",
            "type " + SERVICE + "inputInfo My city burned",
            "click " + SERVICE + "buttonAccept",
            "show")).Split("UI Root\n");
        // The history already on the server: a question with its reply, then one still waiting,
        // each closed by a divider line.
        string listed = "[00b7d9]Tester：[-]\n[ffffff]How do I recruit?\n[ffa03b]游戏客服：[-]\n[ffef80]Open the tavern.[-]\n"
            + "[9c9c9c]----------------------------\n[00b7d9]Tester：[-]\n[ffffff]Lost my items[-]\n"
            + "[ffef80]您的信息已提交成功，请耐心等待游戏客服回复[-]\n[9c9c9c]----------------------------\n";
        Assert.Contains(SERVICE + "labelInfo  label \"" + listed + "\"", shows[1]);
        // The submitted question goes on top of the history, followed by the pending notice, and
        // the input is emptied.
        Assert.Contains(SERVICE + "labelInfo  label \"[00b7d9]Tester：[-]\n[ffffff]My city burned[-]\n"
            + "[ffef80]您的信息已提交成功，请耐心等待游戏客服回复[-]\n[9c9c9c]----------------------------\n" + listed + "\"", shows[2]);
        Assert.Contains(SERVICE + "inputInfo  input \"\"", shows[2]);
    }

    [Fact]
    public void BackLeavesCustomerServiceForTheMainCity()
    {
        string shown = Game.Play(InCity(Game.FunctionButton(SceneID.OfflineCustomerServiceView), "click " + SERVICE + "buttonBack", "show"));
        Assert.DoesNotContain("CustomerServiceViewScript", shown);
        Assert.Contains(Game.MAIN_UI + "labelPlayerName", shown);
    }

    [Fact]
    public void AnEmptyQuestionIsNotSubmitted()
    {
        string shown = Game.Play(InCity(Game.FunctionButton(SceneID.OfflineCustomerServiceView), "click " + SERVICE + "buttonAccept", "show"));
        // With nothing typed, the history still starts with its first entry, so no new entry was
        // put on top.
        Assert.Contains(SERVICE + "labelInfo  label \"[00b7d9]Tester：[-]\n[ffffff]How do I recruit?", shown);
    }
}
