using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

// The back key, settings, connection lost, main city HUD, screen navigation.
public class NavigationTests
{
    private const string SETTING = "UI Root/SettingViewScript(Clone)/";
    private const string FRAME = SETTING + "ComponentParents0/FrameWorkViewScript(Clone)/";
    private const string NOTICE = "UI Root/NoticeSceneView/";

    // The host against a fresh server, one command at a time, so a test can look before it clicks.
    private class Session : IDisposable
    {
        /// <summary>
        /// Each session gets its own server and its own temp folder, so no two sessions share saved
        /// settings.
        /// </summary>
        public readonly int Port = GameServer.Listen(0);
        private readonly string folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
        private Process host;

        public Session()
        {
            Directory.CreateDirectory(folder);
            Start();
        }

        // quits the host as the player closes the game, and starts it again in the same folder: a returning player
        public void Restart()
        {
            host.StandardInput.WriteLine("quit");
            // The old host must be gone before a new one starts in the same folder.
            host.WaitForExit(60000);
            Start();
        }

        private void Start()
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GameHost.dll") + "\" 127.0.0.1:" + Port);
            start.WorkingDirectory = folder;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            host = Process.Start(start);
            // Standard error is read and dropped so that its redirected pipe never fills up and
            // stalls the host.
            host.ErrorDataReceived += delegate { };
            host.BeginErrorReadLine();
        }

        public bool HasExited
        {
            // True once the host has exited, waiting at most ten seconds; false if it is still
            // running by then.
            get { return host.WaitForExit(10000); }
        }

        // runs the commands; returns what they printed (an unknown command's help line marks the end)
        public string Run(params string[] commands)
        {
            StringBuilder printed = new StringBuilder();
            foreach (string command in commands)
            {
                host.StandardInput.WriteLine(command);
                // The unknown "?" makes the host print its help, and that help's "commands:" line
                // marks where this command's output ends. Without it, ReadLine would block waiting
                // for more. A null line means the host has exited.
                host.StandardInput.WriteLine("?");
                string line;
                while ((line = host.StandardOutput.ReadLine()) != null && !line.StartsWith("commands:"))
                {
                    printed.AppendLine(line);
                }
            }
            return printed.ToString();
        }

        // the path of the main city's function button showing that icon
        public string Button(int icon)
        {
            foreach (string line in Run("show").Split('\n'))
            {
                // TrimEnd drops a trailing "\r" left by splitting on '\n'. The MAIN_UI prefix
                // keeps icons on other screens from matching.
                if (line.TrimEnd().EndsWith("/spriteBackground  sprite " + icon) && line.StartsWith(Game.MAIN_UI))
                {
                    return line.Substring(0, line.IndexOf("/spriteBackground"));
                }
            }
            // This path names no node, so a missing button shows up as a failed assert rather than
            // an exception here.
            return "no-button-" + icon;
        }

        public void Dispose()
        {
            // The host may have quit already, as it does after the lost-connection dialog's OK.
            if (!host.HasExited)
            {
                host.StandardInput.WriteLine("quit");
                host.WaitForExit(60000);
            }
            // The folder is removed only after the host has stopped.
            Directory.Delete(folder, true);
        }
    }

    private static Session InMainCity()
    {
        Session game = new Session();
        game.Run(Game.ToMainCity("赵云"));
        return game;
    }

    [Fact]
    public void TheSettingsSliderSetsTheMusicVolumeAndKeepsIt()
    {
        using (Session game = InMainCity())
        {
            string first = game.Run("click " + game.Button(61220), "show");
            game.Run("slide " + SETTING + "mslider 0.4", "click " + FRAME + "btnBack");
            string again = game.Run("click " + game.Button(61220), "show");
            // a fresh install plays at full volume, and the slider says so
            Assert.Contains(SETTING + "mslider  slider 1", first);
            Assert.Contains(FRAME + "labelTitle  label \"设置\"", first);
            Assert.Contains(SETTING + "mslider  slider 0.4", again);
        }
    }

    [Fact]
    public void AfterQuittingAReturningPlayerKeepsTheMusicVolume()
    {
        using (Session game = InMainCity())
        {
            game.Run("click " + game.Button(61220), "slide " + SETTING + "mslider 0.25");
            game.Restart();
            // After the restart the player logs in again with the same name. The 0.25 can only
            // come back from the session folder that both hosts share.
            game.Run("click " + Game.LOGIN + "LoginGameScript(Clone)/buttonLogin", "click " + Game.LOGIN + "ServerScript(Clone)/buttonEnter",
                "type " + Game.CREATE + "labelName 赵云", "click " + Game.CREATE + "buttonCreate", "wait 2");
            string shown = game.Run("click " + game.Button(61220), "show");
            Assert.Contains(SETTING + "mslider  slider 0.25", shown);
        }
    }

    [Fact]
    public void ChangeUserOpensTheExitDialogAsAChangeOfUser()
    {
        using (Session game = InMainCity())
        {
            string shown = game.Run("click " + game.Button(61220), "click " + SETTING + "mBtnChangeUser", "show");
            Assert.Contains("UI Root/ExitViewScript(Clone)/labelDesc", shown);
        }
    }

    [Fact]
    public void TheBackKeyLeavesTheArenaForTheCityThenOpensTheExitDialog()
    {
        using (Session game = InMainCity())
        {
            string arena = game.Run("click " + game.Button(61089), "show");
            string city = game.Run("back", "show");
            string exit = game.Run("back", "show");
            Assert.Contains("UI Root/ArenaViewScript(Clone)", arena);
            Assert.DoesNotContain("ArenaViewScript", city);
            Assert.Contains(Game.MAIN_UI + "labelPlayerName  label \"赵云\"", city);
            Assert.DoesNotContain("ExitViewScript", city);
            Assert.Contains("UI Root/ExitViewScript(Clone)/buttonExit", exit);
        }
    }

    [Fact]
    public void ALostConnectionShowsTheDialogAndItsOkQuitsTheGame()
    {
        using (Session game = InMainCity())
        {
            // The drop is followed by a six-second wait before the show, giving the client time to
            // notice it.
            GameServer.Drop(game.Port);
            string shown = game.Run("wait 6", "show");
            Assert.Contains(NOTICE + "labelContent  label \"与服务器的连接已断开\"", shown);
            Assert.Contains(NOTICE + "buttonApply", shown);
            game.Run("click " + NOTICE + "buttonApply");
            Assert.True(game.HasExited);
        }
    }

    [Fact]
    public void WithoutALostConnectionNoDialogComes()
    {
        using (Session game = InMainCity())
        {
            // Uses the same wait as the lost-connection test, so a dialog would have had just as
            // long to appear. The notice view's label is still listed, only empty.
            string shown = game.Run("wait 6", "show");
            Assert.Contains(NOTICE + "labelContent  label \"\"", shown);
            Assert.DoesNotContain(NOTICE + "buttonApply", shown);
        }
    }

    [Fact]
    public void TheMainCityShowsThePlayerAndItsFunctionButtons()
    {
        using (Session game = InMainCity())
        {
            string shown = game.Run("show");
            Assert.Contains(Game.MAIN_UI + "labelPlayerName  label \"赵云\"", shown);
            Assert.Contains(Game.MAIN_UI + "labelGold  label \"100\"", shown);
            Assert.Contains(Game.MAIN_UI + "labelPlayerFightPower  label \"300\"", shown);
            Assert.Contains(Game.MAIN_UI + "labelGJ  label \"无\"", shown);
            Assert.Contains("/spriteBackground  sprite 90002", shown);
            Assert.Contains("/spriteBackground  sprite 61220", shown);
        }
    }

    [Fact]
    public void TheRechargeButtonOpensThePayScreen()
    {
        using (Session game = InMainCity())
        {
            string shown = game.Run("click " + game.Button(90002), "show");
            // An empty notice label means no notice came up in front of the pay screen.
            Assert.Contains(NOTICE + "labelContent  label \"\"", shown);
            Assert.Contains("UI Root/PayViewer(Clone)/labelMethod", shown);
        }
    }

    [Fact]
    public void HelpOpensOverTheScreenAndBackReturnsToTheMainCity()
    {
        using (Session game = InMainCity())
        {
            string help = game.Run("click " + game.Button(61220), "click " + FRAME + "btnHelp", "show");
            string closed = game.Run("click UI Root/HelpViewer(Clone)/buttonBack", "show");
            // Once help is closed, back on the settings frame leads straight to the main city.
            string back = game.Run("click " + FRAME + "btnBack", "show");
            Assert.Contains("UI Root/HelpViewer(Clone)/labelHelp  label \"拖动滑块调节背景音乐音量；更换账号回到登录。\"", help);
            Assert.DoesNotContain("HelpViewer", closed);
            Assert.Contains(SETTING + "mslider", closed);
            Assert.DoesNotContain("SettingViewScript", back);
            Assert.Contains(Game.MAIN_UI + "labelPlayerName  label \"赵云\"", back);
        }
    }

    [Fact]
    public void SettingsAfterRecruitShowsNoneOfRecruitsTabs()
    {
        using (Session game = InMainCity())
        {
            // Recruit's frame carried tabs (navipanes). Settings opens in the same kind of frame
            // and must not keep them.
            game.Run("click " + game.Button(60017), "click UI Root/GeneralRecruitViewScript(Clone)/ComponentParents0/FrameWorkViewScript(Clone)/btnBack");
            string shown = game.Run("click " + game.Button(61220), "show");
            Assert.Contains(FRAME + "labelTitle  label \"设置\"", shown);
            Assert.DoesNotContain(FRAME + "navipanes", shown);
        }
    }
}
