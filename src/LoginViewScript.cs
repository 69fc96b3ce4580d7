/*
 * Controls the login screen. _OnStart writes the version label and up to four Mark labels from
 * mixed-rule items 8 to 11, then calls Init. Init replaces any login panel under
 * loginManagerParent with a prefab chosen from LoginType and the saved credentials, connects to
 * the login server for type 1 and starts the music. Setting SResponse swaps the login panel for a
 * server panel. The pop list lets the player pick a host:port, which is saved and connected to.
 */
using UnityEngine;
using com.think;
using com.think.data;
using com.think.data.prefab;
using com.think.messages;
using com.think.url;
using com.think.data.MixedRule;
using com.think.data.switchScene;

public class LoginViewScript : SceneViewer
{
    /// <summary>
    /// True whenever Instance is set.
    /// </summary>
    public static bool Exit { get { return Instance != null; } }
    public static LoginViewScript Instance = null;
    public UILabel labelVersion;
    public UILabel[] Mark;
    public GameObject loginManagerParent;
    public GameObject objHelp;
    public GameObject parentPopList;
    public UIPopupList popList;
    public UILabel labelPort;
    private string url;
    private int port;
    /// <summary>
    /// PlayerPrefs key under which setPopList saves the chosen host:port text.
    /// </summary>
    private readonly string POP_LIST_KEY = "SAVE_URL_KEY";
    private readonly string POP_LIST_DEFAULT_VALUE = "203.0.113.10:8001";

    protected override void _OnStart()
    {
        base._OnStart();

        this.labelVersion.text = "V" + GameInfo.instance.ClientVersion;

        // Items 8, 9, 10 and 11 fill Mark[0] to Mark[3] in that order. A missing item leaves its
        // label unchanged.
        MixedItem mixedItem8 = MixedRuleManager.instance.Items.Find(
            item => {
                return item.id == 8;
            }
            );
        if (mixedItem8 != null)
        {
            Mark[0].text = mixedItem8.content;
        }

        MixedItem mixedItem9 = MixedRuleManager.instance.Items.Find(
            item => {
                return item.id == 9;
            }
            );
        if (mixedItem9 != null)
        {
            Mark[1].text = mixedItem9.content;
        }

        MixedItem mixedItem10 = MixedRuleManager.instance.Items.Find(
            item => {
                return item.id == 10;
            }
            );
        if (mixedItem10 != null)
        {
            Mark[2].text = mixedItem10.content;
        }

        MixedItem mixedItem11 = MixedRuleManager.instance.Items.Find(
            item => {
                return item.id == 11;
            }
            );

        if (mixedItem11 != null)
        {
            Mark[3].text = mixedItem11.content;
        }

        this.Init();

        // Asks the scene manager to collect garbage when SceneManager.activeLoginViewConut is
        // above 1.
        if (global::SceneManager.activeLoginViewConut > 1)
        {
            global::SceneManager.Instance.callGc();
        }
    }

    public void Init()
    {
        // Removes the panel left by an earlier Init, so only one login panel sits under the
        // parent. It is deactivated first because Destroy only takes effect at the end of the
        // frame.
        LoginManagerScript lms = this.loginManagerParent.GetComponentInChildren<LoginManagerScript>();
        if (lms != null)
        {
            Utils.SetActive(lms.gameObject, false);
            GameObject.Destroy(lms.gameObject);
        }

        GameCache.userName = PlayerPrefs.GetString(GameCache.USER_NAME_KEY, string.Empty);
        GameCache.userPassword = PlayerPrefs.GetString(GameCache.PASS_WORD_KEY, string.Empty);
        if (GameInfo.instance.LoginType == 1)
        {
            // An empty string stands for a value that was never saved. Both the name and the
            // password must be saved to pick 1023.
            bool haveUserNameAndPassord = GameCache.userName != string.Empty && GameCache.userPassword != string.Empty;
            int pciId = 1020;
            if (haveUserNameAndPassord)
            {
                pciId = 1023;
            }
            // Publisher "211" always uses 1023, whatever credentials are saved.
            if (GameInfo.instance.Publisher == "211")
            {
                pciId = 1023;
            }
            GameObject prefab_login = Utils.getInst(this.loginManagerParent, PrefabComponentManager.instance.GetPrefabComponent(pciId));
            prefab_login.GetComponent<LoginManagerScript>().LoginParent = this.loginManagerParent;

        }
        else if (GameInfo.instance.LoginType == 4)
        {
            int pciId = 1029;
            GameObject prefab_login = Utils.getInst(loginManagerParent, PrefabComponentManager.instance.GetPrefabComponent(pciId));
            prefab_login.GetComponent<LoginManagerScript>().LoginParent = this.loginManagerParent;
        }
        else if (GameInfo.instance.LoginType == 5)
        {
            int pciId = 1031;
            GameObject prefab_login = Utils.getInst(loginManagerParent, PrefabComponentManager.instance.GetPrefabComponent(pciId));
            prefab_login.GetComponent<LoginManagerScript>().LoginParent = this.loginManagerParent;
        }
        else
        {
            //提审账号
            int pciId = 1027;
            GameObject prefab_login = Utils.getInst(loginManagerParent, PrefabComponentManager.instance.GetPrefabComponent(pciId));
            prefab_login.GetComponent<LoginManagerScript>().LoginParent = this.loginManagerParent;
        }

        this.url = URLSelector.instance.LoginServerIp;
        this.port = URLSelector.instance.LoginServerPort;

        // Only login type 1 connects to the login server in Init.
        if (GameInfo.instance.LoginType == 1)
        {
            Utils.ConnectToServer(url, port);
        }

        global::SceneManager.Instance.PlaySound(1, true);
    }

    protected override void _OnDisable()
    {
        global::SceneManager.Instance.StopSound();
        base._OnDisable();
    }

    // 清除存档
    private void OnClearSave()
    {
        // Wipes every PlayerPrefs key, including the saved credentials and the saved host, then
        // rebuilds the panel as the 1020 prefab.
        PlayerPrefs.DeleteAll();
        LoginManagerScript lms = this.loginManagerParent.GetComponentInChildren<LoginManagerScript>();
        GameObject.Destroy(lms.gameObject);
        GameObject prefab_login = Utils.getInst(loginManagerParent, PrefabComponentManager.instance.GetPrefabComponent(1020));
        prefab_login.GetComponent<LoginManagerScript>().LoginParent = this.loginManagerParent;
    }

    // 更多游戏
    private void OnMoreGame()
    {
        AndroidGameSdk.enterUI(101, null, null);
    }

    // 分享游戏
    private void OnShare(int keyEvent)
    {
        AndroidGameSdk.enterUI(keyEvent, null, null);
    }

    private void setDefaultPopList()
    {
        this.setPopList(this.POP_LIST_DEFAULT_VALUE);
    }

    private void setPopList(string text)
    {
        PlayerPrefs.SetString(this.POP_LIST_KEY, text);
        PlayerPrefs.Save();
        // "host:9000" splits into url "host" and port 9000. Text without exactly one colon keeps
        // the previous url and port, but it is still saved and the connection is still made.
        string[] arr = text.Split(':');
        if (arr.Length == 2)
        {
            this.port = int.Parse(arr[1]);
            this.url = arr[0];
        }
        Utils.ConnectToServer(url, port);
    }

    // 列表发送变化
    private void OnSelectionChange()
    {
        string content = this.popList.selection;
        this.setPopList(content);
    }

    public ServerResponse SResponse
    {
        set
        {
            LoginManagerScript lms = this.loginManagerParent.GetComponentInChildren<LoginManagerScript>();
            Utils.SetActive(lms.gameObject, false);
            GameObject.Destroy(lms.gameObject);
            // Looks on this view's own object. When nothing is found there, it builds the 1021
            // server prefab under loginManagerParent and hides the help object before passing the
            // response on.
            ServerScript ss = gameObject.GetComponent<ServerScript>();
            if (ss == null)
            {
                int pciId = 1021;
                GameObject prefab_login = Utils.getInst(loginManagerParent, PrefabComponentManager.instance.GetPrefabComponent(pciId));
                ss = prefab_login.GetComponent<ServerScript>();
                ss.LoginParent = this.loginManagerParent;
                Utils.SetActive(objHelp, false);
            }
            ss.SResponse = value;
        }
    }

    public override void OnHelp()
    {
        // Opens help scene 60061 only when the current scene has help text.
        SceneItem si = SceneSwitchManager.instance.GetSceneItem(this.SceneId);
        if (!string.IsNullOrEmpty(si.Help))
        {
            HelpViewer hv = this.SceneManager.loadScene<HelpViewer>(60061);
            hv.ClostAsk();
            hv.HelpText = si.Help;
        }
    }
}
