using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Intro movie, update prompt, e-mail binding, the SDK's account calls, the exit dialog.
// The back key and the SDK's callbacks come from the phone: the test's own call delivers them (UnitySendMessage to
// the Manager), so those tests run the host in this process; the engine's statics allow one game at a time.
[CollectionDefinition("one game in this process", DisableParallelization = true)]
[Collection("one game in this process")]
public class AccountTests
{
    // the host in this process: its frames and commands, and what the phone sends between them
    private sealed class Phone : IDisposable
    {
        /// <summary>
        /// Each Phone has its own prefs file, so PlayerPrefs start empty in every test; Dispose
        /// deletes it.
        /// </summary>
        private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        /// <summary>
        /// Field initializers run before the constructor body, so these keep the values from before
        /// the SDK settings below; Dispose puts them back.
        /// </summary>
        private readonly int loginType = GameInfo.instance.LoginType;
        private readonly int sdkType = GameInfo.instance.SdkType;

        // sdk: a channel's build, where the phone's SDK signs in, out and exits
        public Phone(bool sdk, string resourceHost = null)
        {
            if (sdk)
            {
                GameInfo.instance.LoginType = 4;
                GameInfo.instance.SdkType = GameSdkType.WKTY_SDK_TYPE;
                GameInfo.instance.LoginRequestType = 4;
                GameInfo.instance.ChangeUserAccount = true;
                // Dispose sets these three to 0 and false rather than to values saved here.
                GameInfo.instance.UseSdkExitUI = true;
            }
            // a new process: the engine, and the game's statics that say a player has entered
            EngineLoop.Reset();
            GameCache.IsInGame = false;
            GameCache.MorrowAward = null;
            // This is set before Host.Start, so the host runs on this test's prefs file.
            EngineLoop.PrefsFile = prefs;
            // The address uses whatever port Listen returns.
            Host.Start("127.0.0.1:" + GameServer.Listen(0), resourceHost);
        }

        // what the commands printed
        public string Play(params string[] commands)
        {
            // One writer for all the commands, so their output runs together; tests split it on
            // "UI Root\n" to get each "show" on its own.
            StringWriter shown = new StringWriter();
            foreach (string command in commands)
            {
                Host.Execute(command, shown);
            }
            return shown.ToString();
        }

        // a message the phone sends to the Manager object (back key, SDK callback), then a command's frames
        public void Send(string method, string argument)
        {
            GameObject.Find("Manager").SendMessage(method, argument);
            // Runs as many frames as a command does, so the message's effects have settled before
            // the next Play.
            Host.Frames(Host.FRAMES_PER_COMMAND);
        }

        public void SdkCallback(string callbackType, int code)
        {
            // The JSON is built by concatenation, so callbackType must hold no quote or backslash.
            Send("OnGameSdkCallback", "{\"callbackType\": \"" + callbackType + "\", \"code\": " + code + ", \"data\": \"\"}");
        }

        public void Dispose()
        {
            GameInfo.instance.LoginType = loginType;
            GameInfo.instance.SdkType = sdkType;
            GameInfo.instance.LoginRequestType = 0;
            GameInfo.instance.ChangeUserAccount = false;
            GameInfo.instance.UseSdkExitUI = false;
            EngineLoop.Reset();
            File.Delete(prefs);
        }
    }

    private const string SDK = Game.LOGIN + "FastGameScript(Clone)/";
    /// <summary>
    /// The object names are matched as the game spells them.
    /// </summary>
    private const string UPDATE = "UI Root/UpadateGame/UpadateGameScript(Clone)/";

    // a resource server (a folder) whose version file offers version 1.0.1
    private static string NewerVersion(bool isMust)
    {
        string folder = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "checktest.txt"), "{\"version\":\"1.0.1\",\"isMust\":" + (isMust ? "true" : "false") + ",\"importTip\":\"新武将上线\",\"otherTip\":\"\"}");
        // The trailing slash lets the host append file names to this folder.
        return "file://" + folder + "/";
    }

    [Fact]
    public void ANewerVersionOffersTheUpdateOrLater()
    {
        using (Phone phone = new Phone(false, NewerVersion(false)))
        {
            string shown = phone.Play("show", "click " + UPDATE + "mBtnCancle", "show");
            // Two "show" commands give three parts: index 0 is what came before the first show, 1
            // the first show, 2 the second.
            string[] shows = shown.Split("UI Root\n");
            Assert.Contains(UPDATE + "mlblTitle  label \"更新至1.0.1\"", shows[1]);
            Assert.Contains(UPDATE + "mBtnCancle/label  label \"下一次\"", shows[1]);
            Assert.DoesNotContain("UpadateGame", shows[2]);
            Assert.Contains(SDK + "buttonStart", shows[2]);
        }
    }

    [Fact]
    public void AMustUpdateStopsTheLoginAndOffersUpdateOrQuit()
    {
        using (Phone phone = new Phone(false, NewerVersion(true)))
        {
            string shown = phone.Play("click " + SDK + "buttonStart", "show", "click " + UPDATE + "mBtnUpdate");
            Assert.Contains(UPDATE + "mBtnCancle/label  label \"退出\"", shown);
            // No server list appears, so the must-update dialog has stopped the login.
            Assert.DoesNotContain("ServerScript", shown);
            Assert.Equal(com.think.url.URLSelector.instance.MUpdateApkUrl, Application.openedURL);
        }
    }

    [Fact]
    public void WithAUserCentreCreateRoleOpensTheSdksUserCentre()
    {
        // Phone does not restore this flag, so the finally block does.
        GameInfo.instance.UserCenter = true;
        try
        {
            using (Phone phone = new Phone(false))
            {
                phone.Play("click " + SDK + "buttonStart", "click " + Game.LOGIN + "ServerScript(Clone)/buttonEnter",
                    "click " + Game.CREATE + "parentUserCenter/buttonUserCenter");
                // The check is that an enterUI call was recorded whose first argument contains
                // this text.
                Assert.Contains(AndroidJavaObject.Calls, delegate(AndroidJavaCall call) { return call.Method == "enterUI" && call.Args[0].ToString().Contains("1001"); });
            }
        }
        finally
        {
            GameInfo.instance.UserCenter = false;
        }
    }

    private const string EMAIL = "UI Root/ActiveEMailViewer(Clone)/";
    private const string EXIT = "UI Root/ExitViewScript(Clone)/";

    [Fact]
    public void TheIntroMoviePlaysOnceMarkedThenTheGameLevelLoads()
    {
        using (Phone phone = new Phone(false))
        {
            // With a fresh prefs file "pmed" starts unset; one show is enough for it to become 1
            // and for the game level to load.
            string shown = phone.Play("show");
            Assert.Equal("Sync", Application.loadedLevelName);
            Assert.Equal(1, PlayerPrefs.GetInt("pmed"));
            Assert.DoesNotContain("PlayMovie", shown);
            Assert.Contains(Game.LOGIN + "FastGameScript(Clone)/buttonStart", shown);
        }
    }

    [Fact]
    public void AnEMailIsBoundAndOneWithoutAtGetsTheFormatTip()
    {
        // No Phone here: nothing in this test comes from the phone, so Game.Play runs it.
        List<string> commands = new List<string>(Game.ToMainCity("关羽"));
        commands.Add(Game.FunctionButton(61001));
        commands.Add("type " + EMAIL + "inputEmail guanyu@example.com");
        commands.Add("click " + EMAIL + "tranEmails0/buttonActive");
        commands.Add("show");
        commands.Add("type " + EMAIL + "inputEmail guanyu.example.com");
        commands.Add("click " + EMAIL + "tranEmails0/buttonActive");
        commands.Add("show");
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        Assert.Contains(Game.FunctionButton(61001).Substring("click ".Length) + "/spriteBackground  sprite 61001", shows[1]);
        Assert.Contains(EMAIL + "tranEmails0/buttonActive", shows[1]);
        // After the valid address the notice is empty; the format tip appears only after the
        // address without "@".
        Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"\"", shows[1]);
        Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"邮箱格式不对！\"", shows[2]);
    }

    [Fact]
    public void TheSdkSignsInSignsOutAndSwitchesAccount()
    {
        using (Phone phone = new Phone(true))
        {
            phone.Play("click " + SDK + "buttonStart");
            // In these tests code 10 means success, and 12 (in the failed sign-in test) gives the
            // failure tip.
            phone.SdkCallback("Login", 10);
            string signedIn = phone.Play("show");
            phone.Play("click " + Game.LOGIN + "ServerScript(Clone)/buttonEnter", "type " + Game.CREATE + "labelName 孙权",
                "click " + Game.CREATE + "buttonCreate", "wait 2");
            phone.SdkCallback("Logout", 10);
            string signedOut = phone.Play("show");
            phone.SdkCallback("ChangerAccunot", 10);
            string switched = phone.Play("show");
            Assert.Contains(Game.LOGIN + "ServerScript(Clone)/labelServerName  label \"Stand-in 1\"", signedIn);
            // After the sign-out the start button is back and the map view is gone.
            Assert.Contains(SDK + "buttonStart", signedOut);
            Assert.DoesNotContain("ConquerMapViewScript", signedOut);
            Assert.Contains(Game.LOGIN + "ServerScript(Clone)/labelServerName  label \"Stand-in 1\"", switched);
        }
    }

    [Fact]
    public void AFailedSdkSignInShowsATipAndTheSdkExitQuits()
    {
        using (Phone phone = new Phone(true))
        {
            // The failed sign-in comes before any click on the start button.
            phone.SdkCallback("Login", 12);
            phone.Send("ProcessBackKey", "");
            string shown = phone.Play("show");
            Assert.Contains("UI Root/NoticeSceneView/labelContent  label \"登录失败\"", shown);
            // With UseSdkExitUI the back key opens no exit dialog of the game's own, and the game
            // quits only on the SDK's ExitSdk callback.
            Assert.DoesNotContain("ExitViewScript", shown);
            Assert.False(EngineLoop.QuitRequested);
            phone.SdkCallback("ExitSdk", 10);
            Assert.True(EngineLoop.QuitRequested);
        }
    }

    [Fact]
    public void TheBackKeyInTheCityOffersTomorrowsRewardsAndExitQuits()
    {
        using (Phone phone = new Phone(false))
        {
            phone.Play(Game.ToMainCity("刘备"));
            phone.Send("ProcessBackKey", "");
            // Both rewards are clicked before the show, so it shows the state after the second
            // choice.
            string shown = phone.Play("click " + EXIT + "Awards0", "click " + EXIT + "Awards1", "show", "click " + EXIT + "buttonExit");
            Assert.Contains(EXIT + "labelDesc  label \"主公，再签到7天，军师就会来投奔您！\"", shown);
            Assert.Contains(EXIT + "labelViewInfo  label \"明日登录可领取以下奖励\"", shown);
            Assert.Contains(EXIT + "Awards1/labelName  label \"元宝\"", shown);
            Assert.Contains(EXIT + "Awards1/labelNum  label \"+50\"", shown);
            // below VIP 5 one reward is kept: the second choice replaces the first
            Assert.Contains(EXIT + "Awards0  checkbox off", shown);
            Assert.Contains(EXIT + "Awards1  checkbox on", shown);
            Assert.Contains(EXIT + "spriteExitButtonBackground  sprite 20751", shown);
            Assert.True(EngineLoop.QuitRequested);
        }
    }

    [Fact]
    public void BeforeLoginTheBackKeyOpensThePlainExitDialogAndBackClosesIt()
    {
        using (Phone phone = new Phone(false))
        {
            phone.Send("ProcessBackKey", "");
            string shown = phone.Play("show", "click " + EXIT + "buttonBack", "show");
            string[] shows = shown.Split("UI Root\n");
            Assert.Contains(EXIT + "buttonExit", shows[1]);
            // Before a player has entered, the dialog has no rewards.
            Assert.DoesNotContain("Awards0", shows[1]);
            // After buttonBack the dialog is gone and no quit was requested.
            Assert.DoesNotContain("ExitViewScript", shows[2]);
            Assert.False(EngineLoop.QuitRequested);
        }
    }
}
