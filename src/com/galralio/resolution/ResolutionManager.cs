/*
 * Maps a screen width, height and full-screen flag to a scale factor. It first looks the screen up
 * in a JSON table that is loaded once from Resources and matched on aspect ratio, and uses a
 * formula when no entry matches. ResolutionAdapter and the helpers call GetSize(bool), which takes
 * the screen size from SceneManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace com.galralio.resolution
{
    /// <summary>
    /// Plain shapes with parameterless constructors and settable properties, so JsonMapper can
    /// build them from the ResolutionDef text.
    /// </summary>
    public class ResolutionDefVersion
    {
        public ResolutionDefVersion(){}
        public String version { get; set; }
        public List<ResolutionDefItem> items { get; set; }
    }

    public class ResolutionDefItem
    {
        public ResolutionDefItem() { }
        public int width { get; set; }
        public int height { get; set; }
        public bool full { get; set; }
        public double aspectRatio { get; set; }
        public double size { get; set; }
    }

    
    /// <summary>
    /// 分辨率的大小管理类 , 根据预配置数值得到对应的大小;
    /// </summary>
    public class ResolutionManager 
    {
        public static readonly ResolutionManager Instance = new ResolutionManager();
        private ResolutionManager() { }

        private List<ResolutionDefItem> items;

        /// <summary>
        /// 获取镜头的大小
        /// </summary>
        /// <param name="full"></param>
        /// <returns></returns>
        public float GetSize( bool full )
        {
            return GetSize( SceneManager.ScreenWidth , SceneManager.ScreenHeight , full );
        }

        /// <summary>
        /// 获取镜头的大小
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="full"></param>
        /// <returns></returns>
        public float GetSize(int width, int height, bool full)
        {
            // The table is loaded on the first call; if it has no items list, items stays null and
            // every call falls through to calculate.
            if (items == null)
            {
                loadData();
            }
            if (items != null)
            {
                float aspectRatio = ((float)width) / height;
                for (int i = 0, iMax = items.Count; i < iMax; ++i)
                {
                    var t = items[i];
                    // The first entry with the same flag and ratio wins; because matching is by
                    // ratio, 1920x1200 matches a 1280x800 entry.
                    if (t.full == full && Mathf.Approximately((float)t.aspectRatio, aspectRatio))
                        return (float)t.size;
                }
            }
            return calculate(width, height, full);
        }

        /// <summary>
        /// 加载屏幕适配文件
        /// </summary>
        public void loadData()
        {
            TextAsset jsonText = Resources.Load("json/ResolutionDef") as TextAsset;
            String content = jsonText.text;
            ResolutionDefVersion version = JsonMapper.ToObject<ResolutionDefVersion>(content);

            items = version.items;
            for (int i = 0, iMax = items.Count; i < iMax; ++i)
            {
                // Any aspectRatio given in the JSON is overwritten, so only width and height
                // decide matching.
                items[i].aspectRatio = ((float)items[i].width) / items[i].height;
            }
        }

        /// <summary>
        /// 根据宽高比进行运算
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="full"></param>
        /// <returns></returns>
        private float calculate(int width, int height, bool full)
        {
            float standardScreenHeight = 800;
            if (!full)
                standardScreenHeight = 720;
            float curRatio = ((float)width) / height;
            float curAppRatio = 1280f / standardScreenHeight;
            //当前宽高比倒数
            float cur_reverseRatio = ((float)height) / width;

            float appReverseRatio = standardScreenHeight / 1280f;

            // entrieReverseScale equals 1/entrieScale, so full mode picks the smaller of the two
            // (at most 1) and non-full mode the larger (at least 1).
            float entrieScale = curAppRatio / curRatio;
            float entrieReverseScale = appReverseRatio / cur_reverseRatio;

            // Example for 1920x1080: full mode gives 1.6/1.778 = 0.9 against 1.111, so 0.9;
            // non-full mode uses 720, both values are 1.0, and the result is 1.0.
            float ret = full ? ( (entrieScale > entrieReverseScale ) ? entrieReverseScale : entrieScale ) : ( ( entrieScale > entrieReverseScale ) ? entrieScale : entrieReverseScale );
            return ret;

        }
    }
}
