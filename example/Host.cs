// The host: plays Unity's part for the game and no more. It builds the first scene's objects, points the
// server address at the given machine, runs frames and, between them, carries out typed commands.
using System;
using System.IO;
using System.Threading;
using com.think.url;
using UnityEngine;

/// <summary>
/// Every frame runs on the calling thread, between commands. Nothing here starts a thread.
/// </summary>
public static class Host
{
    // frames run after each command, and the real time each frame is given (for the network)
    public const int FRAMES_PER_COMMAND = 20;
    /// <summary>
    /// This is real time slept after each frame, so the 20 frames after a command take at least
    /// 1000 ms.
    /// </summary>
    public const int FRAME_MILLISECONDS = 50;

    // address: the game server's host:port; resourceHost: where the version file is read (default: the data folder)
    public static void Start(string address, string resourceHost = null)
    {
        // The address must be host:port. Without a colon hostPort[1] throws, and a port that is
        // not a number makes int.Parse throw.
        string[] hostPort = address.Split(':');
        URLSelector.instance.LoginServerIp = hostPort[0];
        URLSelector.instance.LoginServerPort = int.Parse(hostPort[1]);
        // With no resourceHost, the default is the data folder as a file: URL ending in a slash.
        URLSelector.instance.ResourceServerHost = resourceHost ?? "file://" + EngineLoop.DataPath + "/";
        PlayerPrefs.SetString("SAVE_URL_KEY", address);

        // the first level plays the intro movie and loads the level "Sync", whose objects follow
        new GameObject("PlayMovie").AddComponent<PlayMovie>();
        // One frame lets the intro object start alone, before the next level's objects exist.
        Frames(1);

        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = uiRoot.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        AudioListener audioListener = camera.AddComponent<AudioListener>();
        GameObject notice = (GameObject)UnityEngine.Object.Instantiate(EngineLoop.CreatePrefab(typeof(NoticeSceneView), "NoticeSceneView"));
        notice.name = "NoticeSceneView";
        notice.transform.parent = uiRoot.transform;
        new GameObject("VersionController").AddComponent<VersionController>();

        GameObject manager = new GameObject("Manager");
        // The Manager stays inactive so its components' Awake and OnEnable wait until root,
        // noticeView, audioListener and cachedComponentParent are set. Activating it below runs
        // them with those fields filled.
        manager.SetActive(false);
        SceneManager sceneManager = manager.AddComponent<SceneManager>();
        manager.AddComponent<ResponseParser>();
        manager.AddComponent<SecondUpdater>();
        manager.AddComponent<AndroidSdkCallback>();
        GameObject cached = new GameObject("CachedComponents");
        cached.transform.parent = manager.transform;
        sceneManager.root = uiRoot.GetComponent<UIRoot>();
        sceneManager.noticeView = notice.GetComponent<NoticeSceneView>();
        sceneManager.audioListener = audioListener;
        sceneManager.cachedComponentParent = cached.transform;
        manager.SetActive(true);
        // About a second of frames lets the activated Manager run before the first command.
        Frames(FRAMES_PER_COMMAND);
    }

    public static void Frames(int count)
    {
        // The loop stops early once a quit is requested, so count is only an upper bound.
        for (int i = 0; i < count && !EngineLoop.QuitRequested; i++)
        {
            EngineLoop.Frame();
            Thread.Sleep(FRAME_MILLISECONDS);
        }
    }

    // carries out one command; false when the host should stop
    public static bool Execute(string line, TextWriter output)
    {
        // The line splits into at most two parts: the command and everything after it. A blank or
        // space-only line gives no words and is ignored.
        string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        // wait takes a number, not a path, so its argument is left as typed.
        if (words.Length > 1 && words[0] != "wait")
        {
            // a path may hold spaces ("UI Root/..."): the longest start that names an active object
            string rest;
            string path = PathAt(words[1], out rest);
            // After this, words[1] is the resolved path, and words[2], when present, is the text
            // after it.
            words = rest.Length > 0 ? new string[] { words[0], path, rest } : new string[] { words[0], path };
        }
        switch (words[0])
        {
            case "quit":
                return false;
            case "show":
                Show(output);
                return true;
            case "wait":
                // Seconds become whole frames of EngineLoop.Step, truncated: if Step were 0.05,
                // wait 0.12 would run 2 frames. The usual 20 frames follow as well.
                Frames((int)(float.Parse(words.Length > 1 ? words[1] : "0") / EngineLoop.Step));
                break;
            case "back":
                // the phone's back key: one press reaches the Manager's ProcessBackKey twice (key down, key up)
                GameObject manager = GameObject.Find("Manager");
                manager.SendMessage("ProcessBackKey");
                manager.SendMessage("ProcessBackKey");
                break;
            case "drag":
                GameObject dragged = words.Length > 2 ? Find(words[1]) : null;
                GameObject target = words.Length > 2 ? Find(words[2]) : null;
                if (dragged == null || target == null)
                {
                    output.WriteLine("no active object " + (dragged == null && words.Length > 1 ? words[1] : words.Length > 2 ? words[2] : string.Empty));
                    return true;
                }
                // as NGUI's camera: press and drag the object, release over the target (OnPress(false), then OnDrop)
                dragged.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                dragged.SendMessage("OnDrag", Vector2.zero, SendMessageOptions.DontRequireReceiver);
                // This is set before the release so that OnPress(false) and OnDrop handlers find
                // the target under the touch.
                UICamera.lastHit.collider = target.collider;
                dragged.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                target.SendMessage("OnDrop", dragged, SendMessageOptions.DontRequireReceiver);
                break;
            case "click":
            case "type":
            case "slide":
            case "press":
            case "release":
                GameObject go = words.Length > 1 ? Find(words[1]) : null;
                if (go == null)
                {
                    output.WriteLine("no active object " + (words.Length > 1 ? words[1] : string.Empty));
                    return true;
                }
                if (words[0] == "press" || words[0] == "release")
                {
                    // as NGUI's camera: the touch goes down on the object (and stays) or comes up
                    go.SendMessage("OnPress", words[0] == "press", SendMessageOptions.DontRequireReceiver);
                }
                else if (words[0] == "click")
                {
                    if (go.collider == null || go.collider.enabled) // NGUI's camera hits no disabled collider
                    {
                        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (words[0] == "slide")
                {
                    // drags the slider on/under PATH to the value
                    UISlider slider = go.GetComponentInChildren<UISlider>();
                    if (slider == null)
                    {
                        output.WriteLine("no slider at " + words[1]);
                        return true;
                    }
                    // A missing value sets 0. float.Parse reads the number in the current culture.
                    slider.sliderValue = float.Parse(words.Length > 2 ? words[2] : "0");
                }
                else if (go.GetComponent<UIPopupList>() != null)
                {
                    // Only type reaches here: a popup list takes the text as its selection instead
                    // of an input.
                    go.GetComponent<UIPopupList>().selection = words.Length > 2 ? words[2] : string.Empty;
                }
                else
                {
                    UIInput input = go.GetComponentInChildren<UIInput>();
                    if (input == null)
                    {
                        output.WriteLine("no input at " + words[1]);
                        return true;
                    }
                    input.text = words.Length > 2 ? words[2] : string.Empty;
                    // The text is set first so that Submit works on the new value.
                    input.Submit();
                }
                break;
            default:
                output.WriteLine("commands: click PATH, press PATH, release PATH, type PATH TEXT, drag PATH TARGET, slide PATH VALUE, back, show, wait SECONDS, quit");
                return true;
        }
        // Every command that gets here, wait included, is followed by these frames. A quit
        // requested during them stops the host.
        Frames(FRAMES_PER_COMMAND);
        return !EngineLoop.QuitRequested;
    }

    // the longest start of the text that is an active object's path (else its first word), and what follows it
    private static string PathAt(string text, out string rest)
    {
        // This is the fallback when no start names an object: the first word is the path and the
        // rest follows it.
        string path = text.Split(' ')[0];
        rest = text.Substring(path.Length).Trim();
        // Each space marks a candidate end; a later, longer match replaces an earlier one. For "UI
        // Root/Camera hi there", if only "UI Root/Camera" resolves, the path is that and the rest
        // is "hi there".
        for (int i = text.IndexOf(' '); i > 0; i = text.IndexOf(' ', i + 1))
        {
            if (Find(text.Substring(0, i)) != null)
            {
                path = text.Substring(0, i);
                rest = text.Substring(i + 1).Trim();
            }
        }
        // The whole text, if it names an object, wins over any start and leaves no rest.
        if (Find(text) != null)
        {
            path = text;
            rest = string.Empty;
        }
        return path;
    }

    // the active object at a path from the root, as show prints it
    public static GameObject Find(string path)
    {
        // The first name matches a root's plain name. Later names match ShownName, so "Item#2"
        // means the second active child named Item.
        string[] names = path.Split('/');
        foreach (GameObject root in EngineLoop.Roots)
        {
            // Roots that share a name are each tried until one resolves the whole path.
            if (root.name == names[0] && root.activeInHierarchy)
            {
                Transform t = root.transform;
                for (int i = 1; i < names.Length && t != null; i++)
                {
                    Transform next = null;
                    foreach (Transform child in t)
                    {
                        if (child.gameObject.activeInHierarchy && ShownName(child) == names[i])
                        {
                            next = child;
                            break;
                        }
                    }
                    t = next;
                }
                if (t != null)
                {
                    return t.gameObject;
                }
            }
        }
        return null;
    }

    // an active child's name, with #2, #3... after it where active siblings before it have the same name
    private static string ShownName(Transform t)
    {
        // Only active siblings before t count, so shown names shift as siblings are activated or
        // deactivated. Of children A (active), A (inactive), A (active), the third shows as A#2.
        int same = 1;
        if (t.parent != null)
        {
            foreach (Transform sibling in t.parent)
            {
                if (sibling == t)
                {
                    break;
                }
                if (sibling.name == t.name && sibling.gameObject.activeInHierarchy)
                {
                    same++;
                }
            }
        }
        return same == 1 ? t.name : t.name + "#" + same;
    }

    public static void Show(TextWriter output)
    {
        foreach (GameObject root in EngineLoop.Roots)
        {
            if (root.activeInHierarchy)
            {
                Show(root.transform, root.name, output);
            }
        }
    }

    private static void Show(Transform t, string path, TextWriter output)
    {
        string line = path;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
        {
            line += "  label \"" + label.text + "\"";
        }
        UISprite sprite = t.GetComponent<UISprite>();
        // A sprite with no name is left off the line.
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
        {
            line += "  sprite " + sprite.spriteName;
        }
        UISlider slider = t.GetComponent<UISlider>();
        if (slider != null)
        {
            line += "  slider " + slider.sliderValue;
        }
        UICheckbox checkbox = t.GetComponent<UICheckbox>();
        if (checkbox != null)
        {
            line += "  checkbox " + (checkbox.isChecked ? "on" : "off");
        }
        UIInput input = t.GetComponent<UIInput>();
        if (input != null)
        {
            line += "  input \"" + input.text + "\"";
        }
        output.WriteLine(line);
        foreach (Transform child in t)
        {
            // Inactive children and everything below them are left out, as Find cannot reach them
            // either.
            if (child.gameObject.activeInHierarchy)
            {
                Show(child, path + "/" + ShownName(child), output);
            }
        }
    }
}
