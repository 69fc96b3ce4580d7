using System.Collections.Generic;
using Xunit;

// A general's speech bubble when a response says he joined the formation; the country-war battlefield.
public class CountryWarTests
{
    const string MATRIX = "UI Root/MatrixViewScript(Clone)/";
    const string CARD = "GeneralListItem-a";
    const string TALK = "/GeneralTalk(Clone)/labelTalk  label \"末将愿为主公冲锋陷阵！\"";

    // the main city, then the commands; returns each show's output
    static string[] Play(params string[] commands)
    {
        // As in the other files, shows[0] is the output before the first show.
        List<string> all = new List<string>(Game.ToMainCity("张飞"));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void AGeneralDraggedIntoTheFormationSaysHisLineForAWhile()
    {
        string[] shows = Play(
            Game.FunctionButton(61004),
            "drag " + MATRIX + "ComponentParents0/GeneralsListScript(Clone)/grid/" + CARD + " " + MATRIX + "matrix1",
            "show",
            "wait 3",
            "show");
        // The bubble is there right after the drag. Three seconds later it is gone while the card
        // keeps its name label.
        Assert.Contains(MATRIX + "matrix1/" + CARD + TALK, shows[1]);
        Assert.Contains(MATRIX + "matrix1/" + CARD + "/labelName  label \"Zhang Fei\"", shows[2]);
        Assert.DoesNotContain("GeneralTalk", shows[2]);
    }

    [Fact]
    public void AGeneralSpeaksAtMostOnceInFiveSeconds()
    {
        string[] shows = Play(
            Game.FunctionButton(61004),
            "drag " + MATRIX + "ComponentParents0/GeneralsListScript(Clone)/grid/" + CARD + " " + MATRIX + "matrix1",
            "wait 2",
            "drag " + MATRIX + "matrix1/" + CARD + " " + MATRIX + "matrix2",
            "show",
            "wait 2",
            "drag " + MATRIX + "matrix2/" + CARD + " " + MATRIX + "matrix1",
            "show");
        Assert.Contains(MATRIX + "matrix2/" + CARD + "/labelName", shows[1]);
        // The move made two seconds after the first line must stay silent.
        Assert.DoesNotContain("GeneralTalk", shows[1]);
        Assert.Contains(MATRIX + "matrix1/" + CARD + TALK, shows[2]);
    }

    [Fact]
    public void AMoveToAnAssistantSiteKeepsTheNextLineComing()
    {
        // The card first rests one second on matrix9. The later move to matrix1 must still bring
        // the bubble, so the stop on matrix9 does not use up the line.
        string[] shows = Play(
            Game.FunctionButton(61004),
            "drag " + MATRIX + "ComponentParents0/GeneralsListScript(Clone)/grid/" + CARD + " " + MATRIX + "matrix9",
            "wait 1",
            "drag " + MATRIX + "matrix9/" + CARD + " " + MATRIX + "matrix1",
            "show");
        Assert.Contains(MATRIX + "matrix1/" + CARD + TALK, shows[1]);
    }

    [Fact]
    public void TheRegionAtWarOpensTheBattlefieldWhereInspiringAddsABuff()
    {
        const string MAP = "UI Root/ConquerMapViewScript(Clone)/";
        const string FIGHT = "UI Root/CountryFightMapViewer(Clone)/FightMain/";
        List<string> all = new List<string>(Game.IN_COUNTRY);
        all.AddRange(new string[] { "click " + MAP + "ComponentParents0/MainUI(Clone)/rightButtons6", "wait 2", "click " + MAP + "conquerMaps1", "wait 1",
            "show", "click " + FIGHT + "functionButtons0", "wait 2", "click " + FIGHT + "functionButtons7", "show" });
        string[] shows = Game.Play(all.ToArray()).Split("UI Root\n");
        Assert.Contains(FIGHT + "spriteBanners1  sprite banner_shu", shows[1]);
        // Clocks are matched by prefix only, since they keep running between the click and the
        // show. "00:00:2" covers any buff time from 20 to 29 seconds.
        Assert.Contains(FIGHT + "lableFightTime  label \"00:01:", shows[1]);
        // The second buff item must not exist before functionButtons7 is clicked.
        Assert.DoesNotContain("CountryFightBufferItem(Clone)#2", shows[1]);
        Assert.Contains(FIGHT + "gridBuff/CountryFightBufferItem(Clone)#2/labelTime  label \"00:00:2", shows[2]);
        Assert.Contains("UI Root/CountryFightBufferDetailViewer(Clone)/grid/CountryFightBufferItem(Clone)#2/labelTime  label \"00:00:2", shows[2]);
    }
}
