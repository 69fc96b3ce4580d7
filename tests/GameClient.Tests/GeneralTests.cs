using System.Collections.Generic;
using Xunit;

// The generals' screens, from the main city's buttons.
public class GeneralTests
{
    const string MATRIX = "UI Root/MatrixViewScript(Clone)/";
    const string MATRIX_LIST = MATRIX + "ComponentParents0/GeneralsListScript(Clone)/grid/";

    // the main city, then the commands; returns each show's output
    static string[] Play(params string[] commands)
    {
        // Each show's output starts at piece 1. Piece 0 is what was printed before the first show.
        List<string> all = new List<string>(Game.ToMainCity("张飞"));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    [Fact]
    public void AGeneralDraggedIntoTheFormationStaysWhenTheOtherLeavesIt()
    {
        // Drags the list's general into slot 1, then takes the general in slot 0 out of the
        // formation.
        string[] shows = Play(
            Game.FunctionButton(61004),
            "drag " + MATRIX_LIST + "GeneralListItem-a " + MATRIX + "matrix1",
            "click " + MATRIX + "matrix0",
            "click " + MATRIX + "objButtonArrage",
            "show");
        // The dragged general keeps slot 1 after the other leaves.
        Assert.Contains(MATRIX + "matrix1/GeneralListItem-a/labelName  label \"Zhang Fei\"", shows[1]);
        // The general who left goes back to the head of the list, and slot 0 stays empty.
        Assert.Contains(MATRIX_LIST + "GeneralListItem-0/labelName  label \"Guan Yu\"", shows[1]);
        Assert.DoesNotContain(MATRIX + "matrix0/GeneralListItem", shows[1]);
    }

    [Fact]
    public void TheLastGeneralInTheFormationCannotLeaveIt()
    {
        string[] shows = Play(
            Game.FunctionButton(61004),
            "click " + MATRIX + "matrix0",
            "show",
            "click " + MATRIX + "objButtonArrage",
            "show");
        Assert.Contains(MATRIX + "labelGeneralName  label \"Guan Yu\"", shows[1]);
        Assert.Contains(MATRIX + "labelArrage  label \"下阵\"", shows[1]);
        Assert.Contains(MATRIX + "tacticsViewer/soliderViewer/labelSoliderKind  label \"兵种:Cavalry\"", shows[1]);
        // Leaving is refused with a tip, and the general stays in slot 0.
        Assert.Contains(MATRIX + "tipItem/tip/label  label \"最后一个武将不能下阵\"", shows[2]);
        Assert.Contains(MATRIX + "matrix0/GeneralListItem-0/labelName  label \"Guan Yu\"", shows[2]);
    }
}
