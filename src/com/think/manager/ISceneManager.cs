/*
 * Holds scene state shared by the managers in one process-wide instance. Setting IsLoading stores
 * the value and forwards it to SceneManager through setLoadingState; DialogManager and
 * GuideManager read IsLoading to decide whether to show now or cache.
 */
using UnityEngine;

namespace com.think.manager
{
    /// <summary>
    /// 管理器们共用的场景状态：加载画面是否打开，以及场景管理器的引用。
    /// </summary>
    public class ISceneManager
    {
        private ISceneManager() { }

        private static readonly ISceneManager instance = new ISceneManager();
        public static ISceneManager Instance
        {
            get { return instance; }
        }

        public ISceneListener SceneManager { get; set; }

        public Transform cachedComponentParent;

        public VersionController versionController;

        /// <summary>
        /// 加载画面打开期间有功能指引被暂存
        /// </summary>
        public bool IsCallBackFunctionManagerByLoaded { get; set; }

        private bool isLoading;
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                // Before a listener is assigned the state is only stored, not forwarded.
                if (SceneManager != null)
                {
                    SceneManager.setLoadingState(value);
                }
            }
        }
    }
}
