using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Xunit;

// Multi-player dungeon, exclusive dungeon, country dungeon, cross-server war.
public class DungeonTests
{
    private const string LOBBY = "UI Root/PeopleVierScript(Clone)/";
    private const string TEAM = LOBBY + "teamList/objTeamList/";
    private const string ROWS = LOBBY + "gridDungeonList/PropleListItemScript(Clone)";
    private const string EXCLUSIVE = "UI Root/ExclusiveLevel(Clone)/";
    private const string SELECT = "UI Root/ExclusiveLevelSelect(Clone)/";
    private const string WAR2 = "UI Root/CrossServerWar2ViewScript(Clone)/";
    private const string WAR4 = "UI Root/CrossServerWar4ViewScript(Clone)/";

    // the main city, then the function's button
    private static List<string> Open(int function)
    {
        List<string> commands = new List<string>(Game.ToMainCity("张飞"));
        commands.Add(Game.FunctionButton(function));
        return commands;
    }

    // the lobby, then a team created for the second battle of the list
    private static List<string> CreateTeam()
    {
        // The team is made for the second battle of the list. The own team then shows as row #2,
        // after another captain's row.
        List<string> commands = Open(61085);
        commands.Add("click " + LOBBY + "teamList/objButton");
        commands.Add("click UI Root/PropleDungeonListScript(Clone)/grid/PropleDungeonInfoScript(Clone)#2/buttonSelect");
        return commands;
    }

    private static string[] Shows(List<string> commands)
    {
        return Game.Play(commands.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void CreatingATeamListsTheOpenTeamsAndMakesThePlayerCaptain()
    {
        List<string> commands = CreateTeam();
        commands.Add("show");
        commands.Add("click " + TEAM + "listInfo1");
        commands.Add("show");
        string[] shows = Shows(commands);
        // shows[1] is the lobby right after creating the team, and shows[2] is the player view
        // opened from slot 1.
        string shown = shows[1];
        Assert.Contains("UI Root/PlayerViewer(Clone)/labelName  label \"Cao Cao\"", shows[2]);
        Assert.Contains(ROWS + "/labelDuiZhang  label \"队长：关羽\"", shown);
        Assert.Contains(ROWS + "/labelPlayerNum  label \"人数：1 / 3\"", shown);
        Assert.Contains(ROWS + "/labelReward  label \"玉石+10,铜钱+500\"", shown);
        // Only the own row has no reward and carries spriteMe. The other captain's row shows
        // rewards and no spriteMe.
        Assert.Contains(ROWS + "#2/labelReward  label \"[ff0000]无奖励，助人为乐！\"", shown);
        Assert.Contains(ROWS + "#2/spriteMe", shown);
        Assert.DoesNotContain(ROWS + "/spriteMe", shown);
        // In the own team, slot 0 is the player with the leave button, and slot 1 holds a member
        // with the kick button.
        Assert.Contains(TEAM + "listInfo0/objButton/labelButton  label \"退出\"", shown);
        Assert.Contains(TEAM + "listInfo1/labelName  label \"关羽\"", shown);
        Assert.Contains(TEAM + "listInfo1/objButton/labelButton  label \"踢出\"", shown);
        Assert.Contains(LOBBY + "teamList/objFight", shown);
        // Once a team exists, the view tip gives way to the team list and the fight button.
        Assert.DoesNotContain(LOBBY + "labelViewTips", shown);
    }

    [Fact]
    public void OutsideTheEventTheLobbyShowsItsTipAndTheCreateButtonOnly()
    {
        List<string> commands = Open(61085);
        commands.Add("show");
        string shown = Game.Play(commands.ToArray());
        // With no team, only the tip and the create button are there.
        Assert.Contains(LOBBY + "labelViewTips", shown);
        Assert.Contains(LOBBY + "teamList/objButton", shown);
        Assert.DoesNotContain(LOBBY + "teamList/objTeamList", shown);
        Assert.DoesNotContain(LOBBY + "teamList/objFight", shown);
    }

    [Fact]
    public void AKickedMemberLeavesAWaitingSlotAndTheCaptainStillFights()
    {
        List<string> commands = CreateTeam();
        // Auto fight is switched on before the kick, and its background sprite shows it stayed on.
        // The captain alone can still start the battle.
        commands.Add("click " + LOBBY + "teamList/parentAutoFight");
        commands.Add("click " + TEAM + "listInfo1/objButton");
        commands.Add("show");
        commands.Add("click " + LOBBY + "teamList/objFight");
        commands.Add("show");
        string[] shows = Shows(commands);
        Assert.Contains(TEAM + "listInfo1/labelName  label \"?等待加入\"", shows[1]);
        Assert.Contains(TEAM + "listInfo1/labelLv  label \"......\"", shows[1]);
        Assert.DoesNotContain(TEAM + "listInfo1/objButton", shows[1]);
        Assert.Contains("parentAutoFight/spriteAutoFightBackground  sprite 10116", shows[1]);
        Assert.Contains("UI Root/FightView(Clone)", shows[2]);
    }

    [Fact]
    public void JoiningATeamRaisesItsCountAndLeavingDissolvesTheOwnTeam()
    {
        List<string> commands = CreateTeam();
        // Joining the first row raises its count from 1 to 3 to 2 of 3. Slot 0's button then
        // leaves the own team, which removes row #2 and brings the lobby back to the create button
        // alone.
        commands.Add("click " + ROWS + "/objButton");
        commands.Add("click " + TEAM + "listInfo0/objButton");
        commands.Add("show");
        string shown = Game.Play(commands.ToArray());
        Assert.Contains(ROWS + "/labelPlayerNum  label \"人数：2 / 3\"", shown);
        Assert.DoesNotContain(ROWS + "#2", shown);
        Assert.Contains(LOBBY + "teamList/objButton", shown);
        Assert.DoesNotContain(LOBBY + "teamList/objTeamList", shown);
        Assert.DoesNotContain(LOBBY + "teamList/objFight", shown);
    }

    [Fact]
    public void ThePickedCardRevealsTheGuardAndTheBattleFollows()
    {
        List<string> commands = Open(61039);
        // The reset comes first. Without it no route item exists (see the case below), and the
        // challenge click would find nothing.
        commands.Add("click " + EXCLUSIVE + "mBtnReset");
        commands.Add("click " + EXCLUSIVE + "mAnchor/ExclusiveLevelRouteItem(Clone)/buttonChallenge");
        commands.Add("click " + SELECT + "selectItem2/buttonPick");
        commands.Add("show");
        commands.Add("wait 2");
        commands.Add("show");
        string[] shows = Shows(commands);
        // Only the picked card shows its guard. Card 1 keeps no result sprite, and the battle
        // opens within two seconds.
        Assert.Contains(EXCLUSIVE + "mLblCurrentLevel  label \"3\"", shows[1]);
        Assert.Contains(SELECT + "mCurrenLevel  label \"3\"", shows[1]);
        Assert.Contains(SELECT + "selectItem2/mSprResult  sprite 21065", shows[1]);
        Assert.DoesNotContain(SELECT + "selectItem1/mSprResult", shows[1]);
        Assert.Contains(SELECT + "mLblDesc  label \"选择一张卡牌，挑战对应的守将\"", shows[1]);
        Assert.Contains("UI Root/FightView(Clone)", shows[2]);
    }

    [Fact]
    public void BeforeTheMapArrivesThereIsNoRouteToChallenge()
    {
        List<string> commands = Open(61039);
        commands.Add("show");
        string shown = Game.Play(commands.ToArray());
        Assert.Contains(EXCLUSIVE + "mBtnSaoDang", shown);
        Assert.DoesNotContain("ExclusiveLevelRouteItem(Clone)", shown);
    }

    [Fact]
    public void TheCountryDungeonShowsItsFortsAndStartingTheFightOpensTheBattle()
    {
        List<string> commands = Open(61250);
        commands.Add("show");
        commands.Add("click UI Root/CountryDungeonView(Clone)/buttonStartFight");
        commands.Add("show");
        string[] shows = Shows(commands);
        // Fort 8 and the progress text of fort 9 are checked, so the view builds at least ten
        // forts' worth of slots.
        Assert.Contains("UI Root/CountryDungeonView(Clone)/tranCitys8", shows[1]);
        Assert.Contains("UI Root/CountryDungeonView(Clone)/progressText9", shows[1]);
        Assert.Contains("UI Root/FightView(Clone)", shows[2]);
    }

    [Fact]
    public void AfterAWhileTheFortsShowTheirProgress()
    {
        List<string> commands = Open(61250);
        commands.Add("show");
        commands.Add("wait 3");
        commands.Add("show");
        string[] shows = Shows(commands);
        // The progress labels start empty. After three seconds fort 2 reads 80% and fort 9 reads
        // 0%.
        Assert.Contains("UI Root/CountryDungeonView(Clone)/progressText2  label \"\"", shows[1]);
        Assert.Contains("UI Root/CountryDungeonView(Clone)/progressText2  label \"80%\"", shows[2]);
        Assert.Contains("UI Root/CountryDungeonView(Clone)/progressText9  label \"0%\"", shows[2]);
    }

    [Fact]
    public void TheScoreRankingListsThePlayersAndTheRecordTabShowsTheFights()
    {
        List<string> commands = Open(61009);
        // Each tab hides the other tab's list and marks its own selected background.
        commands.Add("click " + WAR2 + "buttonScoreRank");
        commands.Add("show");
        commands.Add("click " + WAR4 + "mBtnRecordView");
        commands.Add("show");
        string[] shows = Shows(commands);
        string row = WAR4 + "mDragScoreList/mGriScoreList/CSkuaFuPlayerGradeItem(Clone)";
        Assert.Contains(row + "/labelUserName  label \"吕布\"", shows[1]);
        Assert.Contains(row + "#2/labelScore  label \"24\"", shows[1]);
        Assert.Contains(WAR4 + "mBtnScoreView/mSprSelectBg0  sprite 10099", shows[1]);
        Assert.DoesNotContain("mDragResultList", shows[1]);
        Assert.Contains(WAR4 + "mDragResultList/mGriResultList/CSKuaFuPlayerResultItem(Clone)#2/labelText  label \"赵云 VS 马超，马超胜\"", shows[2]);
        Assert.Contains(WAR4 + "mBtnRecordView/mSprSelectBg1  sprite 10099", shows[2]);
        Assert.DoesNotContain("mDragScoreList", shows[2]);
    }

    [Fact]
    public void TheKnockOutResultShowsItsThreeFightsAndBackReturns()
    {
        List<string> commands = Open(61009);
        commands.Add("click " + WAR2 + "buttonWeedOutResult");
        commands.Add("show");
        commands.Add("click UI Root/CrossServerWar6ViewScript(Clone)/mBtnBack");
        commands.Add("show");
        string[] shows = Shows(commands);
        // Back from the knock-out view returns to the war screen with its button.
        Assert.Contains("UI Root/CrossServerWar6ViewScript(Clone)/mCSResultItem2/labelText  label \"吕布 VS 赵云，赵云胜\"", shows[1]);
        Assert.DoesNotContain("CrossServerWar6ViewScript", shows[2]);
        Assert.Contains(WAR2 + "buttonWeedOutResult", shows[2]);
    }
}

// The own summary's colour is not shown by `show`, so this case runs the host in this process and reads the label.
[Collection("one game in this process")]
public class CrossServerRankingTests
{
    [Fact]
    public void APlayerOutsideTheTopSixteenKeepsHisSummaryUncoloured()
    {
        // Disposing the server at the end of the using block ends the in-process game before the
        // next case in the collection.
        using (Game.Server server = new Game.Server())
        {
            server.Play(Game.ToMainCity("张飞"));
            server.Play(Game.FunctionButton(61009), "click UI Root/CrossServerWar2ViewScript(Clone)/buttonScoreRank");
            UILabel own = Host.Find("UI Root/CrossServerWar4ViewScript(Clone)/mLbl/mSelfInfo0").GetComponent<UILabel>();
            // Only "not green" is checked, because that is the colour a top-sixteen summary would
            // take.
            Assert.NotEqual(UnityEngine.Color.green, own.color);
        }
    }
}
