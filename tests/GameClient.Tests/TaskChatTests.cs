using System.Collections.Generic;
using Xunit;

// The main city's task line and chat line, the task jump.
public class TaskChatTests
{
    const string TASK = "UI Root/TaskView(Clone)/";
    /// <summary>
    /// Tabs and the back button live in the FrameWorkViewScript clone under ComponentParents0.
    /// </summary>
    const string TASK_TABS = TASK + "ComponentParents0/FrameWorkViewScript(Clone)/";
    const string QUEST = TASK + "grid/TaskItemScript(Clone)/";
    const string CHAT = "UI Root/ChatView(Clone)/";
    const string CHAT_TABS = CHAT + "ComponentParents0/FrameWorkViewScript(Clone)/";

    [Fact]
    public void TheTaskLineListsTheQuestsTabAFinishedOneIsClaimedAndGoOpensTheFunction()
    {
        List<string> commands = new List<string>(Game.ToMainCity("Liubei"));
        commands.Add("click " + Game.MAIN_UI + "taskNotify");
        commands.Add("show");
        // The finished daily-login quest is on tab 3, not on the tab the task line opens.
        commands.Add("click " + TASK_TABS + "navipanes3");
        commands.Add("click " + QUEST + "buttonSubmit");
        commands.Add("show");
        commands.Add("click " + TASK_TABS + "navipanes0");
        commands.Add("click " + QUEST + "buttonGo");
        commands.Add("show");
        // Leaving the recruit view returns to the main city, where the task line is clicked again.
        commands.Add("click UI Root/GeneralRecruitViewScript(Clone)/ComponentParents0/FrameWorkViewScript(Clone)/btnBack");
        commands.Add("click " + Game.MAIN_UI + "taskNotify");
        commands.Add("show");
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        // Sprite 10099 on a tab's background is what these tests take as the selected tab.
        Assert.Contains(TASK_TABS + "navipanes0/spriteBackground  sprite 10099", shows[1]);
        Assert.Contains(QUEST + "labelName  label \"攻占颍川\"", shows[1]);
        Assert.Contains(QUEST + "labelState  label \"[ff4200]未完成[-]\"", shows[1]);
        Assert.Contains(QUEST + "labelName  label \"每日登录\"", shows[2]);
        Assert.Contains(QUEST + "labelState  label \"已领取\"", shows[2]);
        Assert.Contains("UI Root/GeneralRecruitViewScript(Clone)/ComponentParents0/FrameWorkViewScript(Clone)/labelTitle  label \"招募\"", shows[3]);
        Assert.DoesNotContain(TASK, shows[3]);
        // after the jump the task line still opens the quest's tab
        Assert.Contains(TASK_TABS + "navipanes0/spriteBackground  sprite 10099", shows[4]);
    }

    [Fact]
    public void ASentChatIsListedInItsChannelAndTheChatLineReopensThatChannel()
    {
        List<string> commands = new List<string>(Game.ToMainCity("Liubei"));
        commands.Add("click " + Game.MAIN_UI + "labelChat");
        commands.Add("click " + CHAT_TABS + "navipanes1");
        commands.Add("type " + CHAT + "inputChat 大家好");
        commands.Add("click " + CHAT + "buttonSend");
        commands.Add("show");
        // Switching to channel 0 before closing shows that the reopen goes back to the sent
        // message's channel, not to the last one viewed.
        commands.Add("click " + CHAT_TABS + "navipanes0");
        commands.Add("click " + CHAT_TABS + "btnBack");
        commands.Add("click " + Game.MAIN_UI + "labelChat");
        commands.Add("show");
        string[] shows = Game.Play(commands.ToArray()).Split("UI Root\n");
        Assert.Contains(CHAT + "grid/ChatItem(Clone)  label \"大家好\"", shows[1]);
        // The main city's chat line also shows the latest message.
        Assert.Contains(Game.MAIN_UI + "labelChat  label \"大家好\"", shows[1]);
        Assert.Contains(CHAT_TABS + "navipanes1/spriteBackground  sprite 10099", shows[2]);
        Assert.Contains(CHAT + "grid/ChatItem(Clone)  label \"大家好\"", shows[2]);
    }
}
