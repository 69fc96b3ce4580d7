// Stand-in for the iTween plug-in: Hash and ValueTo, run frame by frame by a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Counts "from" to "to" over "time" seconds, sending each value to "onupdate" and then calling "oncomplete".
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
    }

    void Update()
    {
        float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        elapsed += Time.deltaTime;
        float percent = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;

        object to = args["to"];
        double from = Convert.ToDouble(args["from"]);
        double value = from + (Convert.ToDouble(to) - from) * percent;
        Send("onupdate", "onupdatetarget", Convert.ChangeType(value, to.GetType()));

        if (percent >= 1f)
        {
            Send("oncomplete", "oncompletetarget", args["oncompleteparams"]);
            enabled = false;
            Destroy(this);
        }
    }

    void Send(string method, string target, object value)
    {
        string name = args[method] as string;
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        GameObject receiver = args[target] as GameObject;
        if (receiver == null)
        {
            receiver = gameObject;
        }
        receiver.SendMessage(name, value, SendMessageOptions.DontRequireReceiver);
    }
}
