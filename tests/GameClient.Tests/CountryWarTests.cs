using System.Collections.Generic;
using Xunit;

// J53: a general's speech bubble when a response says he joined the formation.
public class CountryWarTests
{
    const string MATRIX = "UI Root/MatrixViewScript(Clone)/";
    const string CARD = "GeneralListItem-a";
    const string TALK = "/GeneralTalk(Clone)/labelTalk  label \"末将愿为主公冲锋陷阵！\"";

    // the main city, then the commands; returns each show's output
    static string[] Play(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("张飞"));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void J53_AGeneralDraggedIntoTheFormationSaysHisLineForAWhile()
    {
        string[] shows = Play(
            Game.FunctionButton(61004),
            "drag " + MATRIX + "ComponentParents0/GeneralsListScript(Clone)/grid/" + CARD + " " + MATRIX + "matrix1",
            "show",
            "wait 3",
            "show");
        Assert.Contains(MATRIX + "matrix1/" + CARD + TALK, shows[1]);
        Assert.Contains(MATRIX + "matrix1/" + CARD + "/labelName  label \"Zhang Fei\"", shows[2]);
        Assert.DoesNotContain("GeneralTalk", shows[2]);
    }

    [Fact]
    public void J53_AGeneralSpeaksAtMostOnceInFiveSeconds()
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
        Assert.DoesNotContain("GeneralTalk", shows[1]);
        Assert.Contains(MATRIX + "matrix1/" + CARD + TALK, shows[2]);
    }
}
