using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Screen fitting, configuration tables, and the main city HUD's pushes and the frame's revert.
// Screen fitting depends on the device's screen size: that test runs the host in this process and picks the size
// as the phone would, before the game starts; the engine's statics allow one game at a time.
[Collection("one game in this process")]
public class ScreenTests
{
    private const string LOGIN_SCREEN = "UI Root/LoginViewScript(Clone)";
    private const string SETTING = "UI Root/SettingViewScript(Clone)/";
    private const string FRAME = SETTING + "ComponentParents0/FrameWorkViewScript(Clone)/";

    // the host in this process on a device of the given screen size
    private sealed class Device : IDisposable
    {
        /// <summary>
        /// Each device gets its own prefs file, so settings saved in one run never reach the next.
        /// </summary>
        private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        /// <summary>
        /// The screen size from before the test, put back in Dispose.
        /// </summary>
        private readonly int width = Screen.width;
        private readonly int height = Screen.height;

        public Device(int screenWidth, int screenHeight)
        {
            // The engine is reset and the static cache cleared, since an earlier game in this
            // process leaves them set.
            EngineLoop.Reset();
            Screen.width = screenWidth;
            Screen.height = screenHeight;
            GameCache.IsInGame = false;
            GameCache.MorrowAward = null;
            EngineLoop.PrefsFile = prefs;
            Host.Start("127.0.0.1:" + GameServer.Listen(0));
        }

        public void Play(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.Execute(command, TextWriter.Null);
            }
        }

        public void Dispose()
        {
            Screen.width = width;
            Screen.height = height;
            EngineLoop.Reset();
            File.Delete(prefs);
        }
    }

    /// <summary>
    /// 0.7385 is 1.6 ÷ (2340/1080 ≈ 2.167) and 0.8333 is (1024/768 ≈ 1.333) ÷ 1.6. The same figure
    /// is expected of the camera and of both backgrounds.
    /// </summary>
    [Theory]
    [InlineData(2340, 1080, 0.7385)] // a wide phone: the width bounds the picture
    [InlineData(1024, 768, 0.8333)] // a tablet: the height bounds it
    public void TheLoginScreensAreFittedToTheDevicesScreen(int width, int height, double size)
    {
        using (Device device = new Device(width, height))
        {
            Transform login = Host.Find(LOGIN_SCREEN).transform;
            float camera = login.Find("Camera").GetComponent<Camera>().orthographicSize;
            float scale = login.Find("background").localScale.x;
            // Passes through to the create-player screen, so that screen's background is also
            // checked for the same fit.
            device.Play("click " + Game.LOGIN + "FastGameScript(Clone)/buttonStart", "click " + Game.LOGIN + "ServerScript(Clone)/buttonEnter");
            // Compared to three decimal places.
            Assert.Equal(size, camera, 3);
            Assert.Equal(size, scale, 3);
            Assert.Equal(size, Host.Find("UI Root/CreatePlayerViewScript(Clone)/background").transform.localScale.x, 3);
        }
    }

    [Fact]
    public void TheServersPushesFillTheStatsTheTaskTheActivityHintAndTheMessageBadge()
    {
        string shown = Game.Play(new List<string>(Game.ToMainCity("赵云")) { "show" }.ToArray());
        // the wonderful-activity button, found by its icon (the right row's order is MainUI's own)
        string icon = "/spriteBackground  sprite 60074";
        // The text before the icon, cut at its last newline, is the button's path. If the icon is
        // missing, IndexOf gives -1 and Substring throws, failing the test at that point.
        string activity = shown.Substring(0, shown.IndexOf(icon));
        activity = activity.Substring(activity.LastIndexOf('\n') + 1);
        Assert.Contains(Game.MAIN_UI + "labelMoney  label \"5000\"", shown);
        Assert.Contains(Game.MAIN_UI + "labelJunLing  label \"0\"", shown);
        Assert.Contains(Game.MAIN_UI + "labelJunGong  label \"500\"", shown);
        Assert.Contains(Game.MAIN_UI + "sliderExp  slider 0.4", shown);
        Assert.Contains(Game.MAIN_UI + "labelJY  label \"40/100\"", shown);
        Assert.Contains(Game.MAIN_UI + "labelTaskName  label \"攻占颍川\"", shown);
        Assert.Contains(Game.MAIN_UI + "labelTaskState  label \"[ff4200]未完成[-]\"", shown);
        Assert.Contains(activity + "/hightLight", shown);
        Assert.Contains(Game.MAIN_UI + "buttonShortMsg/spriteBadge/mMsgCnt  label \"2\"", shown);
    }

    [Fact]
    public void RevertClosesTheScreenAndReturnsToTheMainCity()
    {
        List<string> commands = new List<string>(Game.ToMainCity("赵云"));
        commands.Add(Game.FunctionButton(61220));
        commands.Add("show");
        commands.Add("click " + FRAME + "spriteRevert");
        commands.Add("show");
        // shows[1] is the settings screen, and shows[2] the main city after the revert.
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        Assert.Contains(FRAME + "spriteRevert  sprite 10655", shows[1]);
        Assert.DoesNotContain("SettingViewScript", shows[2]);
        Assert.Contains(Game.MAIN_UI + "labelPlayerName  label \"赵云\"", shows[2]);
    }

    [Fact]
    public void TheLoginScreenShowsTheHealthAdviceFromTheMixedRules()
    {
        string shown = Game.Play("show");
        Assert.Contains(LOGIN_SCREEN + "/Mark0  label \"抵制不良游戏，拒绝盗版游戏。\"", shown);
        Assert.Contains(LOGIN_SCREEN + "/Mark3  label \"合理安排时间，享受健康生活。\"", shown);
        // Mark4 is listed but its text is empty.
        Assert.Contains(LOGIN_SCREEN + "/Mark4  label \"\"", shown);
    }
}
