using System.Collections.Generic;
using Xunit;

// Dungeon map and boxes: the region's stage strip and its fights, the map's reward box, the award box and its reward.
public class DungeonMapTests
{
    private const string MAP = "UI Root/DungeonMapViewScript(Clone)/pointList/";
    private const string BOX = "UI Root/RewardViewer(Clone)/";

    // the main city, then the current region (the first) opens its dungeon map
    private static List<string> ToMap()
    {
        List<string> commands = new List<string>(Game.ToMainCity("张飞"));
        // conquerMaps2 is the current region and opens its dungeon map. The two-second wait comes
        // before any command aimed at the map.
        commands.Add("click UI Root/ConquerMapViewScript(Clone)/conquerMaps2");
        commands.Add("wait 2");
        return commands;
    }

    [Fact]
    public void TheMapShowsItsStagesAndTheBoxGivesItsRewardOnce()
    {
        List<string> commands = ToMap();
        // Holding the box only previews its reward (pointReward, +500). After release and a click
        // the preview is gone, and the reward viewer lists the same +500 and a second item.
        commands.Add("press " + MAP + "objRewardBox");
        commands.Add("show");
        commands.Add("release " + MAP + "objRewardBox");
        commands.Add("wait 1");
        commands.Add("click " + MAP + "objRewardBox");
        commands.Add("show");
        commands.Add("click " + BOX + "buttonGetReward");
        commands.Add("wait 1");
        commands.Add("show");
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        Assert.Contains(MAP + "labelMapName0  label \"司\"", shows[1]);
        Assert.Contains(MAP + "labelMapName1  label \"隶\"", shows[1]);
        // Of three stages only #2 is checked and burning, and no fourth stage exists.
        Assert.Contains(MAP + "grid/PointItemScript(Clone)  checkbox off", shows[1]);
        Assert.Contains(MAP + "grid/PointItemScript(Clone)#2  checkbox on", shows[1]);
        Assert.Contains(MAP + "grid/PointItemScript(Clone)#2/objFire", shows[1]);
        Assert.Contains(MAP + "grid/PointItemScript(Clone)#3  checkbox off", shows[1]);
        Assert.DoesNotContain(MAP + "grid/PointItemScript(Clone)#4", shows[1]);
        Assert.Contains(MAP + "objRewardBox", shows[1]);
        Assert.Contains(MAP + "pointReward/grid/DungeonReward(Clone)/labelNum  label \"+500\"", shows[1]);
        Assert.DoesNotContain("RewardViewer", shows[1]);
        Assert.DoesNotContain(MAP + "pointReward", shows[2]);
        Assert.Contains(BOX + "grid/RewardItem(Clone)/spriteRewardItem  sprite 10084", shows[2]);
        Assert.Contains(BOX + "grid/RewardItem(Clone)/labelNum  label \"+500\"", shows[2]);
        Assert.Contains(BOX + "grid/RewardItem(Clone)#2/spriteRewardItem  sprite 2001", shows[2]);
        // After collecting, both the viewer and the box are gone, so the reward can be taken once.
        // Stage #2 stays checked.
        Assert.DoesNotContain("RewardViewer", shows[3]);
        Assert.DoesNotContain(MAP + "objRewardBox", shows[3]);
        Assert.Contains(MAP + "grid/PointItemScript(Clone)#2  checkbox on", shows[3]);
    }

    [Fact]
    public void AStageIsFoughtAndLeavingItsLostResultReturnsToTheMap()
    {
        const string RESULT = "UI Root/FightResultOperationScript2(Clone)/";
        List<string> commands = ToMap();
        // The fight on stage #2 ends lost. The failure panel's package button leaves the fight for
        // the map with the package view open over it.
        commands.Add("click " + MAP + "grid/PointItemScript(Clone)#2/buttonFight");
        commands.Add("wait 2");
        commands.Add("show");
        commands.Add("click " + RESULT + "mObjFailure/buttonPackage");
        commands.Add("wait 2");
        commands.Add("show");
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        Assert.Contains("UI Root/FightView(Clone)/targetLabel  label \"Hua Xiong\"", shows[1]);
        Assert.Contains(RESULT + "sprites1  sprite 10302", shows[1]);
        Assert.Contains(RESULT + "tranFightRaider/FightRaiders(Clone)/grid/FightRaidersPlayerInfos(Clone)#2/labelName  label \"Zhang Liao Lv.18\"", shows[1]);
        Assert.DoesNotContain("DungeonMapViewScript", shows[1]);
        Assert.DoesNotContain("FightView", shows[2]);
        Assert.Contains(MAP + "grid/PointItemScript(Clone)#2  checkbox on", shows[2]);
        Assert.Contains("UI Root/NewPackageViewer(Clone)", shows[2]);
    }
}
