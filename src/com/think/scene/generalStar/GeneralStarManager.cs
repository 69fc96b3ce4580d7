/*
 * One shared instance loads two string arrays from a JSON text asset when either accessor is first
 * called, then returns the same cached arrays on later calls.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.think.scene.generalStar
{
    /// <summary>
    /// 将星图标：StarIcons为将星图标，StarIcons2为其底图（"0"为无底图），按将星编号-1取。
    /// 数据在 Resources/json/generalStar（{"starIcons":[...],"starIcons2":[...]}）。
    /// </summary>
    public class GeneralStarManager
    {
        private GeneralStarManager() { }

        public static readonly GeneralStarManager instance = new GeneralStarManager();

        private string[] starIcons;
        private string[] starIcons2;

        private void load()
        {
            // starIcons serves as the loaded marker and is set to an empty array before the asset
            // is read, so a missing asset leaves both arrays empty and is not looked for again.
            if (starIcons != null)
            {
                return;
            }
            starIcons = new string[0];
            starIcons2 = new string[0];
            TextAsset text = Resources.Load("json/generalStar") as TextAsset;
            if (text != null)
            {
                JsonData data = JsonMapper.ToObject(text.text);
                starIcons = toArray(data["starIcons"]);
                starIcons2 = toArray(data["starIcons2"]);
            }
        }

        /// <summary>
        /// Each element is turned into text with ToString, so a number such as 3 becomes "3".
        /// </summary>
        private static string[] toArray(JsonData data)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < data.Count; i++)
            {
                list.Add(data[i].ToString());
            }
            return list.ToArray();
        }

        public string[] StarIcons()
        {
            load();
            return starIcons;
        }

        public string[] StarIcons2()
        {
            load();
            return starIcons2;
        }
    }
}
