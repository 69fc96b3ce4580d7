/*
 * A once-a-second ticker. It registers the CD time manager on Awake, then, starting one second
 * after Start, calls OnUpdate on each registered receiver until it is destroyed.
 */
using System.Collections.Generic;
using com.think.data.cache;
using com.think.data.cache.cd;
using UnityEngine;

/// <summary>
/// 每秒调用一次登记的接收者。
/// </summary>
public class SecondUpdater : MonoBehaviour
{
    private List<ISecondUpdate> updaters = new List<ISecondUpdate>();

    void Awake()
    {
        Regist(CDTimeManager.instance);
    }

    void Start()
    {
        InvokeRepeating("OnSecond", 1f, 1f);
    }

    void OnDestroy()
    {
        CancelInvoke("OnSecond");
    }

    public void Regist(ISecondUpdate updater)
    {
        // Null and duplicate registrations are ignored, so each receiver ticks at most once per
        // second.
        if (updater != null && !updaters.Contains(updater))
        {
            updaters.Add(updater);
        }
    }

    public void Unregist(ISecondUpdate updater)
    {
        updaters.Remove(updater);
    }

    private void OnSecond()
    {
        // Iterating over a copy lets a receiver register or unregister during its own OnUpdate.
        ISecondUpdate[] copy = updaters.ToArray();
        for (int i = 0; i < copy.Length; i++)
        {
            copy[i].OnUpdate();
        }
    }
}
