using System.Collections.Generic;
using Xunit;

// Dismissing a general, stars, soul stones on a general.
public class StarTests
{
    const string MATRIX = "UI Root/MatrixViewScript(Clone)/";
    const string FIRE = "UI Root/GeneralFireViewer(Clone)/";
    const string UPGRADE = "UI Root/GeneralStarUpgradeViewer(Clone)/";
    const string AUTO = "UI Root/GeneralStarSynthesisViewer(Clone)/autoSynthesis/";
    const string STONES = "UI Root/SoulStonePackageViewScript(Clone)/";
    const string BAG = STONES + "TablePackage/SoulStoneItemPackage(Clone)";
    const string STONE = "/SoulStoneItem(Clone)";
    const string DETAIL = "UI Root/SoulStoneDetailView(Clone)/";
    const string TIP = "UI Root/NoticeSceneView/labelContent  label ";

    // the main city, then the commands; returns each show's output
    static string[] Play(params string[] commands)
    {
        List<string> all = new List<string>(Game.ToMainCity("张飞"));
        all.AddRange(commands);
        return Game.Play(all.ToArray()).Split("UI Root\n");
    }

    // the soul-stone screen with Guan Yu picked, then the commands
    static string[] PlayStones(params string[] commands)
    {
        List<string> all = new List<string>();
        all.Add(Game.FunctionButton(60638));
        all.Add("click " + STONES + "ComponentParents0/GeneralsListScript(Clone)/grid/GeneralListItem-0");
        all.AddRange(commands);
        return Play(all.ToArray());
    }

    [Fact]
    public void ADismissedGeneralIsAskedHowToSmeltHisWeaponAndLeaves()
    {
        // shows[1] is the dismiss dialog, shows[2] the formation screen after the perfect smelt,
        // and shows[3] the soul-stone general list.
        string[] shows = Play(
            Game.FunctionButton(61004),
            "click " + MATRIX + "ComponentParents0/GeneralsListScript(Clone)/grid/GeneralListItem-a",
            "click " + MATRIX + "objButtonArrage",
            "show",
            "click " + FIRE + "buttonFunctions1",
            "show",
            Game.FunctionButton(60638),
            "show");
        Assert.Contains(FIRE + "labelInfo1  label \"Zhang Fei\"", shows[1]);
        Assert.Contains(FIRE + "labelInfo3  label \"武将拥有专属武器，解雇后将返还一定比例的材料(普通熔炼材料返还50%,完美熔炼材料返还100%)\"", shows[1]);
        Assert.Contains(FIRE + "buttonFunctions0/labelButtonName  label \"普通熔炼免费\"", shows[1]);
        Assert.Contains(FIRE + "buttonFunctions1/labelButtonName  label \"完美熔炼(20)元宝\"", shows[1]);
        Assert.DoesNotContain(FIRE, shows[2]);
        Assert.DoesNotContain(MATRIX + "objButtonArrage", shows[2]);
        Assert.DoesNotContain("GeneralsListScript(Clone)/grid/GeneralListItem-a/labelName  label \"Zhang Fei\"", shows[2]);
        Assert.Contains("GeneralListItem-0/labelName  label \"Guan Yu\"", shows[3]);
        // Zhang Fei must be gone from every general list, not only from the formation's.
        Assert.DoesNotContain("Zhang Fei", shows[3]);
    }

    [Fact]
    public void AStarDroppedOnACellMovesIntoItAndAnAutoSynthesisOptionTurnsOn()
    {
        string[] shows = Play(
            Game.FunctionButton(61047),
            "drag " + UPGRADE + "star0 " + UPGRADE + "cell1",
            Game.FunctionButton(61046),
            "click " + AUTO + "buttonOperation2",
            "show");
        // The "\n" ends the match at star0, so only the star node itself, now under cell1,
        // matches.
        Assert.Contains(UPGRADE + "cell1/star0\n", shows[1]);
        // A chosen option's selection sprite reads 10116; the next test expects 10115 after a
        // second click on the same option.
        Assert.Contains(AUTO + "spriteSynthesisSelection1  sprite 10116", shows[1]);
    }

    [Fact]
    public void OnlyAStarLandsOnACellAndASecondClickTurnsAnOptionOff()
    {
        string[] shows = Play(
            Game.FunctionButton(61047),
            "drag " + UPGRADE + "attribute0 " + UPGRADE + "cell0",
            Game.FunctionButton(61046),
            "click " + AUTO + "buttonOperation3",
            "click " + AUTO + "buttonOperation3",
            "show");
        // A dragged attribute stays where it was, and cell0 gets no child.
        Assert.Contains(UPGRADE + "attribute0/labelAttributeName", shows[1]);
        Assert.DoesNotContain(UPGRADE + "cell0/", shows[1]);
        Assert.Contains(AUTO + "spriteSynthesisSelection2  sprite 10115", shows[1]);
    }

    [Fact]
    public void AStoneDraggedOntoASlotIsEquippedAndOneDraggedIntoTheBagUnequipped()
    {
        string[] shows = PlayStones(
            "show",
            "drag " + BAG + STONE + " " + STONES + "EquipItems1",
            "drag " + STONES + "EquipItems0" + STONE + " " + BAG + "#6",
            "show");
        Assert.Contains(STONES + "GeneralAttributes/labelName  label \"Guan Yu\"", shows[1]);
        Assert.Contains(STONES + "EquipItems0/ValueName  label \"普攻\"", shows[1]);
        Assert.Contains(STONES + "EquipItems0/Value  label \"20\"", shows[1]);
        Assert.Contains(STONES + "EquipItems0" + STONE + "/Icon  sprite 7001", shows[1]);
        Assert.Contains(BAG + STONE + "/Number  label \"2\"", shows[1]);
        Assert.Contains(STONES + "SpecialAttribute10  label \"无\"", shows[1]);
        Assert.Contains(STONES + "EquipItems1" + STONE + "/Icon  sprite 7002", shows[2]);
        Assert.Contains(BAG + "#6" + STONE + "/Icon  sprite 7001", shows[2]);
        Assert.DoesNotContain(STONES + "EquipItems0" + STONE, shows[2]);
    }

    [Fact]
    public void AStoneShowsItsDetailsAndItsButtonsEquipOrUnequipIt()
    {
        string[] shows = PlayStones(
            "click " + BAG + STONE,
            "show",
            "click " + DETAIL + "Buttons/Button2",
            "click " + STONES + "EquipItems0" + STONE,
            "show",
            "click " + DETAIL + "Buttons/Button1",
            "show");
        Assert.Contains(DETAIL + "Name  label \"Wise Stone\"", shows[1]);
        Assert.Contains(DETAIL + "Attribute  label \"策攻:25\"", shows[1]);
        Assert.Contains(DETAIL + "NeedLevel  label \"装备等级:1\"", shows[1]);
        // The description arrives already wrapped, so the expected text carries its line breaks.
        Assert.Contains(DETAIL + "Describe  label \"Raises the gen\neral's strateg\ny attack\"", shows[1]);
        Assert.Contains(DETAIL + "Buttons/Button1/labelButtonName  label \"合成\"", shows[1]);
        Assert.Contains(DETAIL + "Buttons/Button2/labelButtonName  label \"装备\"", shows[1]);
        Assert.DoesNotContain(BAG + STONE + "/Icon  sprite 7002", shows[2]);
        // For an equipped stone the same two buttons change their labels. Button1 then unequips
        // the stone and closes the details.
        Assert.Contains(DETAIL + "Buttons/Button1/labelButtonName  label \"卸下\"", shows[2]);
        Assert.Contains(DETAIL + "Buttons/Button2/labelButtonName  label \"获得\"", shows[2]);
        Assert.DoesNotContain(DETAIL, shows[3]);
        Assert.DoesNotContain(STONES + "EquipItems0" + STONE, shows[3]);
    }

    [Fact]
    public void AStoneOfAKindWornTooHighALevelOrWithNoFreeSlotIsNotEquipped()
    {
        // Bag cell 2 holds a 7001, the kind already in slot 0, and cell 3 holds a 7006 that needs
        // a higher lord level. Once slots 1 and 2 are filled, equipping cell 2 from its details
        // finds no free slot.
        string[] shows = PlayStones(
            "drag " + BAG + "#2" + STONE + " " + STONES + "EquipItems1",
            "show",
            "drag " + BAG + "#3" + STONE + " " + STONES + "EquipItems1",
            "show",
            "drag " + BAG + STONE + " " + STONES + "EquipItems1",
            "drag " + BAG + "#4" + STONE + " " + STONES + "EquipItems2",
            "click " + BAG + "#2" + STONE,
            "click " + DETAIL + "Buttons/Button2",
            "show");
        Assert.Contains(TIP + "\"已有相同类型\"", shows[1]);
        Assert.Contains(BAG + "#2" + STONE + "/Icon  sprite 7001", shows[1]);
        Assert.Contains(TIP + "\"君主等级太低，无法装备该魂石\"", shows[2]);
        Assert.Contains(BAG + "#3" + STONE + "/Icon  sprite 7006", shows[2]);
        Assert.DoesNotContain(STONES + "EquipItems1" + STONE, shows[2]);
        Assert.Contains(TIP + "\"当前武将魂石位已满，请先选择需替换的魂石卸下\"", shows[3]);
        // A refused stone stays in its bag cell.
        Assert.Contains(BAG + "#2" + STONE + "/Icon  sprite 7001", shows[3]);
    }
}
