/*
 * Drives the character-creation screen: the chosen portrait is opaque and the others faded, and
 * labelName gets a random name built from comma-separated text resources. selectionIndex tracks
 * the choice, and its parity picks the boy or girl name lists. The dice callbacks (OnCreateName,
 * UpdateShaiZhi, EndUpdateShaiZi) and every selection change call GetPlayerName again, so the name
 * is rerolled on each dice frame and once more when the dice stop. OnCreatePlayer sends the label
 * text and the selection to the server.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think;
using com.think.data.cache.player;

public class CreatePlayerViewScript : SceneViewer
{
    public UITexture[] playerIcons;
    public UISprite[] spriteSelection;
    public UISprite spriteSz;
    public GameObject buttonOj;
    public GameObject parentUserCenter;
    /// <summary>
    /// Index into playerIcons and spriteSelection. It starts at 0, which is the portrait _OnStart
    /// makes opaque. Its parity picks the name list and the byte sent on creation.
    /// </summary>
    private int selectionIndex = 0;
    private int count = 0;
    /// <summary>
    /// Surname list, loaded on first use and then kept. Given-name lists are reloaded on every
    /// roll.
    /// </summary>
    private List<string> firstName;
    public UILabel labelName;
    private string FIRST_NAME_PATH = "playerName/firstName";
    private string BOY_NAME_PATH = "playerName/boyName";
    private string GIRL_NAME_PATH = "playerName/girlName";

    /// <summary>
    /// When false, GetPlayerName leaves labelName as it is.
    /// </summary>
    private bool NeedRandomPlayerName
    {
        get
        {
            return GameInfo.instance.SdkType != 1080;
        }
    }

    private void AddPlayerTexture(UITexture playerTexture, string imageId, bool isSelection)
    {
        // Each call builds its own material, so setting one portrait's texture does not change the
        // others.
        Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
        Texture2D tempt = Utils.LoadTextureAsResource("Login/" + imageId) as Texture2D;
        material.mainTexture = tempt;
        playerTexture.material = material;
        // 0.36 is the same faded alpha that OnSelectionPlayer tweens a deselected portrait to.
        playerTexture.alpha = isSelection ? 1f : 0.36f;
    }

    protected override void _OnAwake()
    {
        base._OnAwake();

    }

    protected override void _OnStart()
    {
        base._OnStart();

        for (int i = 0; i < this.playerIcons.Length; i++)
        {
            // Icon i loads "Login/Player-1150" + (i + 2), so i = 0 gives Player-11502 and i = 1
            // gives Player-11503.
            AddPlayerTexture(this.playerIcons[i], "Player-1150" + (i + 2), i == 0);
        }
        Utils.SetActive(this.spriteSelection[0].gameObject, true);
        Utils.SetActive(this.parentUserCenter, GameInfo.instance.UserCenter);

        GetPlayerName();
    }

    // 色子掷出去
    private void OnCreateName()
    {
        this.buttonOj.animation.Play("boss_player_pitch");
    }

    // 更新色子
    private void UpdateShaiZhi()
    {
        // Cycles the dice face 1, 2, 3, 4, 1: with count = 4, 4 % 4 + 1 = 1.
        count = count % 4 + 1;
        spriteSz.spriteName = "TouZi_0" + count;
        GetPlayerName();
    }

    // 色子停了
    private void EndUpdateShaiZi()
    {
        buttonOj.animation.Stop("boss_player_pitch");
        GetPlayerName();
    }

    //获取随机名称
    private void GetPlayerName()
    {
        if (NeedRandomPlayerName)
        {
            if (firstName == null)
            {
                firstName = ReadText(FIRST_NAME_PATH);
            }
            int index = Utils.GetRand(0, firstName.Count - 1);
            string player1 = firstName[index];
            string player = string.Empty;
            if (selectionIndex % 2 == 0)
            {
                // Chooses one of several boy-name files by appending a random number to the path,
                // e.g. "playerName/boyName" + 17.
                player = BOY_NAME_PATH + Utils.GetRand(0, 92);
            }
            else
            {
                player = GIRL_NAME_PATH + Utils.GetRand(0, 74);
            }
            List<string> temptPlayer = ReadText(player);
            index = Utils.GetRand(0, temptPlayer.Count - 1);
            labelName.text = player1 + temptPlayer[index];
            temptPlayer.Clear();
            temptPlayer = null;
        }
    }

    //修改透明
    private void setTweenAlpha(UITexture t, float to)
    {
        TweenAlpha tt = t.GetComponent<TweenAlpha>();
        if (tt != null)
        {
            // Removes any running tween before adding a new one, so two TweenAlpha components do
            // not compete for alpha. The new tween starts from the current alpha.
            DestroyImmediate(tt);
        }
        tt = t.gameObject.AddComponent<TweenAlpha>();
        tt.from = t.alpha;
        tt.to = to;
        tt.duration = 0.2f;
    }

    // 选择角色男女
    private void OnSelectionPlayer(int keyEvent)
    {
        // keyEvent is 1-based. Selecting the portrait that is already chosen does nothing, so the
        // name is not rerolled.
        if (selectionIndex != keyEvent - 1)
        {
            setTweenAlpha(playerIcons[selectionIndex], 0.36f);
            Utils.SetActive(spriteSelection[selectionIndex].gameObject, false);

            selectionIndex = keyEvent - 1;

            setTweenAlpha(playerIcons[selectionIndex], 1f);
            Utils.SetActive(spriteSelection[selectionIndex].gameObject, true);
            GetPlayerName();
        }
    }

    // 创建角色
    private void OnCreatePlayer()
    {
        if (GameInfo.instance.StatisticsCreatePlayer)
        {
            AndroidGameSdk.enterUI(201, new string[] { "level" }, new object[] { 1 });
        }
        // The fourth argument is 1 for an even selection and 0 for an odd one. The last argument
        // is the raw index.
        RequestFactory.GetServerRequest(2, GameCache.server_id, labelName.text, (byte)(1 - selectionIndex % 2), (byte)selectionIndex);
    }

    // 用户中心
    private void OnUserCenter()
    {
        global::SceneManager.Instance.UserCenter(1001);
    }

    //读取数据
    private List<string> ReadText(string path)
    {
        TextAsset temptText = Resources.Load(path) as TextAsset;
        // Each resource is one comma-separated list. Entries are trimmed, and an empty entry from
        // a trailing comma is still kept.
        string[] list = temptText.text.Split(',');
        List<string> result = new List<string>();
        for (int i = 0; i < list.Length; i++)
        {
            result.Add(list[i].Trim());
        }

        temptText = null;
        return result;

    }
}
