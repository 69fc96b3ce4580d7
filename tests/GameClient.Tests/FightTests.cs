using System.Collections.Generic;
using Xunit;

// The arena and its challenges, a battle played from an arena fight log, the battle result, a lost siege's help.
public class FightTests
{
    /// <summary>
    /// Row names follow the clone naming used below: a bare "(Clone)" is the first row, "#2", "#3"
    /// the later ones.
    /// </summary>
    const string ARENA = "UI Root/ArenaViewScript(Clone)/";
    const string FIGHT = "UI Root/FightView(Clone)/";
    const string RESULT = "UI Root/FightResultOperationScript2(Clone)/";

    // from the start to the arena's fight log replay: the battle screen is up
    static string[] ToBattle(params string[] more)
    {
        // Every test starts from a freshly created player, because each Game.Play begins with
        // empty PlayerPrefs.
        List<string> commands = new List<string>(Game.ToMainCity("Liubei"));
        commands.Add(Game.FunctionButton(61089));
        // Replays the first entry of the arena's fight log rather than starting a new challenge.
        commands.Add("click " + ARENA + "gridFightLog/ArenaFightInfoScript(Clone)/buttonBattle");
        commands.AddRange(more);
        return commands.ToArray();
    }

    [Fact]
    public void TheArenaListsOpponentsAndLogsAndRefusesToChallengeOneself()
    {
        List<string> commands = new List<string>(Game.ToMainCity("Liubei"));
        commands.Add(Game.FunctionButton(61089));
        // The second player row is the player himself, so this click must raise the "cannot
        // challenge yourself" notice rather than a battle.
        commands.Add("click " + ARENA + "gridPlayer/ArenaPlayerInfoScript(Clone)#2/buttonFight");
        commands.Add("show");
        string shown = Game.Play(commands.ToArray());
        Assert.Contains(ARENA + "gridPlayer/ArenaPlayerInfoScript(Clone)/labelName  label \"Cao Cao\"", shown);
        Assert.Contains(ARENA + "gridPlayer/ArenaPlayerInfoScript(Clone)/labelLevel  label \"12级\"", shown);
        Assert.Contains(ARENA + "gridFightLog/ArenaFightInfoScript(Clone)/labelText  label \"你对Cao Cao发起挑战,[ffde01]你战胜了!\"", shown);
        Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"不能挑战自己\"", shown);
    }

    [Fact]
    public void EachChallengeOpensItsBattleAndItsResultReturnsToTheArena()
    {
        List<string> commands = new List<string>(Game.ToMainCity("Liubei"));
        commands.Add(Game.FunctionButton(61089));
        // Challenges the first and the third opponent. Each pass adds two shows: the battle with
        // its result, then the arena after the answer.
        foreach (string row in new string[] { "ArenaPlayerInfoScript(Clone)", "ArenaPlayerInfoScript(Clone)#3" })
        {
            commands.Add("click " + ARENA + "gridPlayer/" + row + "/buttonFight");
            // Long enough for the battle to finish, so this show holds both the fight view and its
            // result.
            commands.Add("wait 6");
            commands.Add("show");
            commands.Add("click " + RESULT + "buttonContinue");
            // The question must be answered before the result gives way to the arena.
            commands.Add("click " + RESULT + "mObjAnchor/QuestionView(Clone)/grid/AnswerItem(Clone)/buttonSelect");
            commands.Add("wait 2");
            commands.Add("show");
        }
        // Piece 0 holds whatever was printed before the first show, so the shows start at piece 1.
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        // With i = 1, pieces 1 and 2 belong to the first challenge; with i = 3, pieces 3 and 4
        // belong to the second.
        for (int i = 1; i <= 3; i += 2)
        {
            Assert.Contains(FIGHT + "targetLabel  label \"Cao Cao\"", shows[i]);
            Assert.Contains(RESULT + "labelItems0  label \"铜钱  +120\"", shows[i]);
            // The fight view must be gone, not hidden behind the arena.
            Assert.DoesNotContain("FightView", shows[i + 1]);
            Assert.Contains(ARENA + "gridPlayer/ArenaPlayerInfoScript(Clone)#3/labelName  label \"Sun Quan\"", shows[i + 1]);
        }
    }

    [Fact]
    public void ALostSiegeShowsTheBorrowGuideOnceAndItsCloseTheGeneralsToBorrow()
    {
        const string DUNGEON = "UI Root/CountryDungeonView(Clone)/";
        // The label holds one line per general, each ending in a newline.
        const string HELP = RESULT + "mObjAnchor/FightRequesGeneralHelpScript(Clone)/labelGenerals  label \"Zhao Yun Lv.30\nMa Chao Lv.28\n\"";
        List<string> commands = new List<string>(Game.ToMainCity("Liubei"));
        commands.Add(Game.FunctionButton(61250));
        commands.Add("click " + DUNGEON + "buttonStartFight");
        commands.Add("wait 6");
        commands.Add("show");
        commands.Add("click UI Root/GuideSceneViewScript(Clone)/buttonClose");
        commands.Add("show");
        commands.Add("click " + RESULT + "buttonContinue");
        commands.Add("click " + DUNGEON + "buttonStartFight");
        commands.Add("wait 6");
        commands.Add("show");
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        // On the first loss the guide comes up before the result.
        Assert.Contains("UI Root/GuideSceneViewScript(Clone)", shows[1]);
        Assert.DoesNotContain("FightResultOperationScript2", shows[1]);
        // Closing the guide reveals the result and its help list.
        Assert.DoesNotContain("GuideSceneViewScript", shows[2]);
        Assert.Contains(HELP, shows[2]);
        // On a second loss the guide stays away, but the help list still shows.
        Assert.DoesNotContain("GuideSceneViewScript", shows[3]);
        Assert.Contains(HELP, shows[3]);
    }

    [Fact]
    public void AReplayedBattlePlaysFasterWithoutSkillsAndEndsInTheResult()
    {
        // Speed and skill skipping are both switched on before the first show, while the battle is
        // still running.
        string[] shows = Game.Play(ToBattle(
            "click " + FIGHT + "buttonSpeed",
            "click " + FIGHT + "buttonSkipSkill",
            "show",
            "wait 6",
            "show")).Split("UI Root\n");
        Assert.Contains(FIGHT + "attLable  label \"Liubei\"", shows[1]);
        Assert.Contains(FIGHT + "targetLabel  label \"Cao Cao\"", shows[1]);
        Assert.Contains(FIGHT + "soliderParent/Attacker(Clone)-0/back_1,2,3", shows[1]);
        Assert.Contains(FIGHT + "soliderParent/Defender(Clone)-0/front_1,2,3", shows[1]);
        Assert.Contains(FIGHT + "labelSpeedRate  label \"加速0.5\"", shows[1]);
        Assert.Contains(FIGHT + "labelSkipSkill  label \"显示技能\"", shows[1]);
        // The first show is taken before the battle ends.
        Assert.DoesNotContain("FightResultOperationScript2", shows[1]);
        Assert.Contains(RESULT + "labelItems0  label \"铜钱  +120\"", shows[2]);
        Assert.Contains(RESULT + "mLblSunBing  label \"40\"", shows[2]);
        Assert.Contains(RESULT + "starts2", shows[2]);
        Assert.DoesNotContain(RESULT + "starts3", shows[2]);
        Assert.Contains(RESULT + "mObjShare", shows[2]);
    }

    [Fact]
    public void TheResultReplaysThenAsksTheQuestionAndAnAnswerReturnsToTheCity()
    {
        string[] shows = Game.Play(ToBattle(
            "wait 6",
            "click " + RESULT + "buttonPlayBack",
            "show",
            "click " + FIGHT + "btnSeeResult",
            "click " + RESULT + "buttonContinue",
            "show",
            "click " + RESULT + "mObjAnchor/QuestionView(Clone)/grid/AnswerItem(Clone)/buttonSelect",
            "show")).Split("UI Root\n");
        // Playing back reopens the battle, which now offers a button to jump straight to the
        // result.
        Assert.Contains(FIGHT + "btnSeeResult", shows[1]);
        Assert.DoesNotContain("FightResultOperationScript2", shows[1]);
        string question = RESULT + "mObjAnchor/QuestionView(Clone)/";
        Assert.Contains(question + "labelQuestion  label \"Who won at Red Cliffs?\"", shows[2]);
        Assert.Contains(question + "grid/AnswerItem(Clone)#2/labelDesc  label \"Cao Cao\"", shows[2]);
        // Only the second answer carries the split sprite. The first must not.
        Assert.Contains(question + "grid/AnswerItem(Clone)#2/spriteSplit", shows[2]);
        Assert.DoesNotContain(question + "grid/AnswerItem(Clone)/spriteSplit", shows[2]);
        // Answering after a replay goes to the conquer map, not back to the arena.
        Assert.Contains("UI Root/ConquerMapViewScript(Clone)", shows[3]);
        Assert.DoesNotContain("FightView", shows[3]);
    }
}
