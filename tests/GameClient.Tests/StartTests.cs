using System.Collections.Generic;
using Xunit;

// From the start to the main city.
public class StartTests
{
    /// <summary>
    /// The version label and the quick-start panel both sit on the first screen, before any command
    /// runs.
    /// </summary>
    [Fact]
    public void StartShowsTheLoginScreenWithItsQuickStartPanel()
    {
        string shown = Game.Play("show");
        Assert.Contains("UI Root/LoginViewScript(Clone)/labelVersion  label \"V1.0.0\"", shown);
        Assert.Contains(Game.LOGIN + "FastGameScript(Clone)/buttonStart", shown);
    }

    [Fact]
    public void AWaitWithoutSecondsGoesOnToTheNextCommand()
    {
        // A bare wait must not swallow the next command, so the show that follows still lists the
        // quick-start panel.
        string shown = Game.Play("wait", "show");
        Assert.Contains(Game.LOGIN + "FastGameScript(Clone)/buttonStart", shown);
    }

    [Fact]
    public void QuickStartLogsInAndTheLoginScreenShowsTheServer()
    {
        string shown = Game.Play("click " + Game.LOGIN + "FastGameScript(Clone)/buttonStart", "show");
        Assert.Contains(Game.LOGIN + "ServerScript(Clone)/labelServerName  label \"Stand-in 1\"", shown);
        Assert.Contains(Game.LOGIN + "ServerScript(Clone)/labelServerState  label \"通畅\"", shown);
        // Logging in replaces the quick-start panel, so no part of it may remain in the dump.
        Assert.DoesNotContain("FastGameScript(Clone)", shown);
    }

    [Fact]
    public void AfterAChangeOfUserTheSavedAccountLogsInAgain()
    {
        List<string> commands = new List<string>(Game.ToMainCity("张飞"));
        // The next click expects the settings view, which this function button opens.
        commands.Add(Game.FunctionButton(61220));
        commands.Add("click UI Root/SettingViewScript(Clone)/mBtnChangeUser");
        commands.Add("click UI Root/ExitViewScript(Clone)/buttonExit");
        commands.Add("show");
        commands.Add("click " + Game.LOGIN + "LoginGameScript(Clone)/buttonLogin");
        commands.Add("show");
        // Each show's dump starts with a bare "UI Root" line, so shows[1] is the first show,
        // shows[2] the second, and shows[0] what came before.
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        // Back on the login screen after the exit, the account quick start created is already
        // filled in.
        Assert.Contains(Game.LOGIN + "LoginGameScript(Clone)/inputName  input \"guest10001\"", shows[1]);
        Assert.Contains(Game.LOGIN + "LoginGameScript(Clone)/inputPassword  input \"123456\"", shows[1]);
        Assert.Contains(Game.LOGIN + "ServerScript(Clone)/labelServerName  label \"Stand-in 1\"", shows[2]);
    }

    [Fact]
    public void RegisteringNeedsANameAndPasswordThenLogsIn()
    {
        string register = Game.LOGIN + "RegisterGameScript(Clone)/";
        string[] shows = Game.Play(
            "click " + Game.LOGIN + "FastGameScript(Clone)/buttonRegister",
            "type " + register + "inputName 孔明",
            "click " + register + "buttonRegister",
            "show",
            "type " + register + "inputPassword wolong",
            "click " + register + "buttonRegister",
            "show").Split("UI Root\n");
        // With only a name typed, registering shows this notice and stays off the server screen.
        Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"用户名或密码不能为空!\"", shows[1]);
        Assert.DoesNotContain("ServerScript", shows[1]);
        Assert.Contains(Game.LOGIN + "ServerScript(Clone)/labelServerName  label \"Stand-in 1\"", shows[2]);
    }

    [Fact]
    public void TheServerListShowsTheServersAndATileOpensCreateRole()
    {
        string shown = Game.Play(
            "click " + Game.LOGIN + "FastGameScript(Clone)/buttonStart",
            "click " + Game.LOGIN + "ServerScript(Clone)/buttonServerList",
            "wait 1",
            "show",
            "click UI Root/ServerViewScript(Clone)/serverListInfo/ServerItemInfoScript(Clone)#2/buttonSend",
            "show");
        string[] shows = shown.Split("UI Root\n");
        // The newest server is listed under tableNew as well as in the full list.
        Assert.Contains("tableNew/ServerItemInfoScript(Clone)/labelServerName  label \"Stand-in 1\"", shows[1]);
        Assert.Contains("serverListInfo/ServerItemInfoScript(Clone)#2/labelServerState  label \"良好\"", shows[1]);
        Assert.Contains(Game.CREATE + "labelName", shows[2]);
        Assert.DoesNotContain("ServerViewScript", shows[2]);
    }

    [Fact]
    public void ACreatedPlayerReachesTheMainCityUnderItsName()
    {
        List<string> commands = new List<string>(Game.ToMainCity("张飞"));
        commands.Add("show");
        string shown = Game.Play(commands.ToArray());
        Assert.Contains(Game.MAIN_UI + "labelPlayerName  label \"张飞\"", shown);
        // A newly created player enters the main city at level 10.
        Assert.Contains(Game.MAIN_UI + "labelPlayerLevel  label \"10\"", shown);
        Assert.DoesNotContain("LoadingViewScript", shown);
    }

    [Fact]
    public void EachThrowOfTheDiceShowsItsFaceAndRollsAName()
    {
        string[] shows = Game.Play(
            "click " + Game.LOGIN + "FastGameScript(Clone)/buttonStart",
            "click " + Game.LOGIN + "ServerScript(Clone)/buttonEnter",
            "click " + Game.CREATE + "buttonOj",
            "show",
            "click " + Game.CREATE + "buttonOj",
            "show").Split("UI Root\n");
        // the dice's end event rolls the name (a random one: only the face is certain)
        Assert.Contains(Game.CREATE + "spriteSz  sprite TouZi_01", shows[1]);
        // The face goes 01 then 02 with each throw, so it can be asserted even though the rolled
        // name cannot.
        Assert.Contains(Game.CREATE + "spriteSz  sprite TouZi_02", shows[2]);
    }
}
