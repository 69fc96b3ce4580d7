/*
 * A scene's title, help text and tab list, deserialized by SceneSwitchManager and keyed there by
 * Id.
 */
using System.Collections.Generic;

namespace com.think.data.switchScene
{
    /// <summary>
    /// 场景的标题、帮助文字和导航栏
    /// </summary>
    public class SceneItem
    {
        public int Id;
        public string Title;
        public string Help;
        public bool IsHelp;
        public List<NaviPaneItem> NaviPaneItems;
    }
}
