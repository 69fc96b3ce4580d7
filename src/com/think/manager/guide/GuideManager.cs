/*
 * Tracks tutorial guide progress and shows guide steps through SceneManager.activeGuideView,
 * telling each registered listener the step id. A step asked for while ISceneManager reports
 * loading is cached, only the latest one, with its receiver and callback name, and
 * IsCallBackFunctionManagerByLoaded is raised; processCachedFunctionGuide later clears the flag
 * and shows it. init resets progress and cached state for a new character, and the other setters
 * store values from the server.
 */
using System.Collections.Generic;
using com.think.manager;
using UnityEngine;

namespace com.think.manager.guide
{
    /// <summary>
    /// 新手指引：记录进度和功能开启状态，通过 SceneManager 打开指引界面，并通知登记的接收者。
    /// </summary>
    public class GuideManager
    {
        private GuideManager() { }

        public static readonly GuideManager instance = new GuideManager();

        public bool IsDebug;

        private List<HandleGuideListener> listeners = new List<HandleGuideListener>();
        /// <summary>
        /// Function state per operation id; a later value for the same id replaces the earlier one.
        /// </summary>
        private Dictionary<int, int> functionStates = new Dictionary<int, int>();
        /// <summary>
        /// Id of the latest step shown or set by initFunctionState.
        /// </summary>
        private int guideId;
        private int preGuideId;
        private int generalId;
        private byte fightResult;
        private int questId;
        private int questState;

        private GuideItem cachedItem;
        private GameObject cachedReceiver;
        private string cachedFunctionName;

        public void registHandle(HandleGuideListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        public void unregistHandle(HandleGuideListener listener)
        {
            listeners.Remove(listener);
        }

        /// <summary>
        /// 进入游戏时清空上一个角色的指引状态
        /// </summary>
        public void init()
        {
            // Listeners, generalId, fightResult and the quest values are kept.
            functionStates.Clear();
            guideId = 0;
            preGuideId = 0;
            cachedItem = null;
            cachedReceiver = null;
            cachedFunctionName = null;
        }

        public void initFunctionState(int lastestGuideId)
        {
            // Only stores the id; unlike loginSetPreId it does not notify listeners.
            guideId = lastestGuideId;
        }

        public void loginSetPreId(int lastestGuideId)
        {
            preGuideId = lastestGuideId;
            // Listeners hear the login step as if a guide had advanced to it, though no view is
            // opened.
            handle(lastestGuideId);
        }

        /// <summary>
        /// 服务器发来的功能开启状态
        /// </summary>
        public void setFunctionStateByOnline(int state, int operationId)
        {
            functionStates[operationId] = state;
        }

        public void setGeneralId(int id, byte result)
        {
            generalId = id;
            fightResult = result;
        }

        public void setTask(int id, int state)
        {
            questId = id;
            questState = state;
        }

        /// <summary>
        /// 由界面触发一步指引；加载画面打开期间先暂存。
        /// </summary>
        public void activeGuideFromOutside(int id, GameObject receiver, string functionName)
        {
            // Type 0 selects the general guide view.
            GuideItem item = new GuideItem(id, 0);
            if (ISceneManager.Instance.IsLoading)
            {
                // A second call while loading overwrites the first, so only the latest step is
                // shown afterwards.
                cachedItem = item;
                cachedReceiver = receiver;
                cachedFunctionName = functionName;
                ISceneManager.Instance.IsCallBackFunctionManagerByLoaded = true;
                return;
            }
            show(item, receiver, functionName);
        }

        public void processCachedFunctionGuide()
        {
            // The flag is cleared even when nothing was cached.
            ISceneManager.Instance.IsCallBackFunctionManagerByLoaded = false;
            if (cachedItem != null)
            {
                GuideItem item = cachedItem;
                // Cleared before show so a call back into this manager during show does not show
                // the same step again.
                cachedItem = null;
                show(item, cachedReceiver, cachedFunctionName);
                cachedReceiver = null;
                cachedFunctionName = null;
            }
        }

        private void show(GuideItem item, GameObject receiver, string functionName)
        {
            // The view opens before guideId changes and before listeners are told.
            SceneManager.Instance.activeGuideView(item, receiver, functionName, true);
            guideId = item.Id;
            handle(item.Id);
        }

        private void handle(int id)
        {
            // A copy is iterated so listeners may register or unregister during handleGuide.
            HandleGuideListener[] copy = listeners.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].handleGuide(id);
            }
        }
    }
}
