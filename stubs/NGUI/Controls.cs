// Stand-in for the NGUI plug-in: slider, checkbox, input, popup list, event listener, button tween, UICamera, NGUITools.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    // Saved with the prefab (a private field, so prefab stand-ins leave it empty, as a new NGUI component does).
    [SerializeField]
    GameObject receiver;

    public GameObject eventReceiver
    {
        get { return receiver; }
        set { receiver = value; }
    }
    public string functionName = "OnSliderChange";

    float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set { Set(value, false); }
    }

    void Start()
    {
        Set(mValue, true);
    }

    /// <summary>
    /// This stub only clamps, stores and reports the value; NGUI's slider also moves its foreground
    /// and thumb and can snap to numberOfSteps.
    /// </summary>
    void Set(float value, bool force)
    {
        value = Mathf.Clamp01(value);
        if (value == mValue && !force)
        {
            return;
        }
        mValue = value;
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UICheckbox : MonoBehaviour
{
    [NonSerialized]
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    [NonSerialized]
    public Transform radioButtonRoot;

    bool mChecked;
    bool mStarted;

    /// <summary>
    /// NGUI's optionCanBeNone lets a started radio button be unchecked directly; this stub has no
    /// such option and drops that call.
    /// </summary>
    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            // A started radio button is unchecked only by checking another one.
            if (radioButtonRoot == null || value || !mStarted)
            {
                Set(value);
            }
        }
    }

    void Start()
    {
        if (eventReceiver == null)
        {
            eventReceiver = gameObject;
        }
        // The state set before Start is reported once, as NGUI does.
        bool state = mChecked;
        mChecked = !state;
        mStarted = true;
        Set(state);
    }

    void OnClick()
    {
        if (enabled)
        {
            isChecked = !isChecked;
        }
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            return;
        }
        if (mChecked == state)
        {
            return;
        }
        if (radioButtonRoot != null && state)
        {
            UICheckbox[] boxes = radioButtonRoot.GetComponentsInChildren<UICheckbox>(true);
            foreach (UICheckbox box in boxes)
            {
                if (box != this && box.radioButtonRoot == radioButtonRoot)
                {
                    box.Set(false);
                }
            }
        }
        mChecked = state;
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public GameObject eventReceiver;
    public string functionName = "OnSubmit";

    public string text
    {
        get
        {
            FindLabel();
            return label.text;
        }
        set
        {
            FindLabel();
            label.text = value ?? string.Empty;
        }
    }

    void Awake()
    {
        FindLabel();
    }

    // The keyboard's done (the phone's keyboard, or Enter): the text goes to the receiver, by default the input itself.
    public void Submit()
    {
        if (eventReceiver == null)
        {
            eventReceiver = gameObject;
        }
        eventReceiver.SendMessage(functionName, text, SendMessageOptions.DontRequireReceiver);
    }

    // The typed text lives in the input's label; a blank input gets one.
    void FindLabel()
    {
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }
        if (label == null)
        {
            GameObject go = new GameObject("Label");
            go.transform.parent = transform;
            label = go.AddComponent<UILabel>();
        }
    }
}

// The host picks an item (or any text, as NGUI's setter takes it); the label shows it and the receiver is told.
public class UIPopupList : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    public UILabel textLabel;
    string mSelectedItem;

    public string selection
    {
        get { return mSelectedItem; }
        // Every assignment relabels and notifies in this stub, even with the current value; NGUI's
        // setter acts only on a change.
        set
        {
            mSelectedItem = value;
            if (textLabel != null)
            {
                textLabel.text = value;
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

/// <summary>
/// Only clicks are relayed in this stub; NGUI's listener also has onPress, onHover, onSelect,
/// onDrag and other delegates.
/// </summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}

// Sends functionName(this object) to the target (or itself) when pressed or released, as its trigger says.
public class UIButtonMessage : MonoBehaviour
{
    /// <summary>
    /// This stub has only two triggers; NGUI's also include OnClick, OnMouseOver, OnMouseOut and
    /// OnDoubleClick.
    /// </summary>
    public enum Trigger
    {
        OnPress,
        OnRelease
    }

    public GameObject target;
    public string functionName;
    public Trigger trigger;

    void OnPress(bool isPressed)
    {
        if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
        {
            Send();
        }
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        if (target == null)
        {
            target = gameObject;
        }
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIButtonTween : MonoBehaviour
{
    [NonSerialized]
    public GameObject tweenTarget;
    public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;
    [NonSerialized]
    public GameObject eventReceiver;
    public string callWhenFinished;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
        if (playDirection == AnimationOrTween.Direction.Reverse)
        {
            forward = !forward;
        }
        // Every tween on the target itself plays in this stub; NGUI's can include children and
        // filter by tweenGroup.
        UITweener[] tweens = go.GetComponents<UITweener>();
        foreach (UITweener tween in tweens)
        {
            if (playDirection == AnimationOrTween.Direction.Toggle)
            {
                tween.Toggle();
            }
            else
            {
                tween.Play(forward);
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                tween.eventReceiver = eventReceiver;
                tween.callWhenFinished = callWhenFinished;
            }
        }
    }
}

/// <summary>
/// This stub only keeps the camera list; NGUI's UICamera also raycasts input and sends OnPress,
/// OnClick and similar events.
/// </summary>
public class UICamera : MonoBehaviour
{
    public static List<UICamera> CameraList = new List<UICamera>();

    // What the last touch hit; whoever plays a touch sets it.
    public static RaycastHit lastHit;

    public LayerMask eventReceiverMask = -1;

    void Awake()
    {
        CameraList.Add(this);
    }

    void OnDestroy()
    {
        CameraList.Remove(this);
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    // Widgets here look their panel up when needed, so there is nothing to refresh.
    public static void MarkParentAsChanged(GameObject go)
    {
    }

    /// <summary>
    /// This stub sizes the box from the object's own widget, or one unit, and centres it at zero;
    /// NGUI measures the bounds of every widget beneath it.
    /// </summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        Vector2 size = widget != null ? widget.relativeSize : Vector2.one;
        box.center = Vector3.zero;
        box.size = new Vector3(size.x, size.y, 0f);
        return box;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }

    // The children that a grid or table lays out, in order (by name when sorted).
    internal static List<Transform> Children(Transform parent, bool sorted, bool hideInactive)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (t.gameObject.activeSelf || !hideInactive)
            {
                list.Add(t);
            }
        }
        if (sorted)
        {
            list.Sort(delegate(Transform a, Transform b) { return string.Compare(a.name, b.name, StringComparison.Ordinal); });
        }
        return list;
    }

    public static Camera FindCameraForLayer(int layer)
    {
        foreach (UICamera uiCamera in UICamera.CameraList)
        {
            Camera cam = uiCamera.GetComponent<Camera>();
            if (cam != null && (cam.cullingMask & (1 << layer)) != 0)
            {
                return cam;
            }
        }
        return null;
    }
}
