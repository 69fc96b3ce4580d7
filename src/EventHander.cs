/*
 * Keeps a static map from event name to a multicast Action, so code can subscribe, unsubscribe,
 * fire and clear handlers by string key. Register combines each new handler onto any existing
 * chain, and Run invokes the whole chain in registration order. Remove and Clear can leave a key
 * mapped to null, and Run skips such a key.
 */
using System;
using System.Collections.Generic;


static class EventHander
{
    static Dictionary<string, Action> voidDelegateDic = new Dictionary<string, Action>();

    public static void RegisterVoidFun(string eventType, Action delegateFun)
    {
        if (voidDelegateDic.ContainsKey(eventType))
        {
            Action a = voidDelegateDic[eventType];
            voidDelegateDic[eventType] = (Action)System.Delegate.Combine(a, delegateFun);
        }
        else
        {
            voidDelegateDic.Add(eventType, delegateFun);
        }
    }

    public static void RemoveVoidFun(string eventType, Action delegateFun)
    {
        if (voidDelegateDic.ContainsKey(eventType))
        {
            if (voidDelegateDic[eventType] != null)
            {
                Action a = voidDelegateDic[eventType];
                voidDelegateDic[eventType] = (Action)System.Delegate.Remove(a, delegateFun);
            }
        }
    }
    public static void RunVoidFun(string eventType)
    {
        if (voidDelegateDic.ContainsKey(eventType))
        {
            if (voidDelegateDic[eventType] != null)
            {
                voidDelegateDic[eventType]();
            }
        }
    }

    public static void ClearVoidFun(string eventType ,bool isNeedClearAll = false)
    {
        if (voidDelegateDic.ContainsKey(eventType))
        {
            voidDelegateDic[eventType] = null;
            // Without isNeedClearAll the key stays with a null chain, and a later Register starts
            // a new chain from that null.
            if (isNeedClearAll) voidDelegateDic.Remove(eventType);
        }
    }
   
}
