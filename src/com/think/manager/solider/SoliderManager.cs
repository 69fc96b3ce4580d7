/*
 * Loads soldier records once from the version controller's "Solider" JSON, keeps them in a
 * singleton list and finds them by id. Each record instantiates its attacker or defender atlas
 * prefab from Resources on first use. Setting that property to null destroys the copy, which the
 * manager's clear and remove methods do in bulk. A separate cache keyed by path holds textures
 * loaded from Resources.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;

namespace com.think.manager.solider
{
    /// <summary>
    /// 数据属性的标签名称
    /// </summary>
    class Tag
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public const string VERSION_NAME = "Solider";
        /// <summary>
        /// xml中阵法的节点
        /// </summary>
        public const string XML_ITEM = "solider";
        /// <summary>
        /// 标识
        /// </summary>
        public const string ID = "id";
        /// <summary>
        /// 图片
        /// </summary>
        public const string IMAGE = "image";
        /// <summary>
        /// 名称
        /// </summary>
        public const string NAME = "name";
        /// <summary>
        /// 可站位置
        /// </summary>
        public const string POSITION = "position";
        /// <summary>
        /// 是否是虚无缥缈的阵法
        /// </summary>
        public const string HOLD = "hold";
        /// <summary>
        /// 武将出场时播放的音效id
        /// </summary>
        public const string AUDIO = "audio";
        /// <summary>
        /// 技能时播放的音效id
        /// </summary>
        public const string AUDIO_SKILL = "skillAudio";
    }

    /// <summary>
    /// 一条数据对象
    /// </summary>
    public class SoliderItem
    {
        /// <summary>
        /// 编号
        /// </summary>
        public Int16 Id { get; set; }
        /// <summary>
        /// 资源名称
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// n个图片格式（eg：1,2,3）
        /// </summary>
        public String Image { get; set; }
        /// <summary>
        /// 位置（int ,string 转化成byte[]）
        /// </summary>
        public byte[] Position { get; set; }
        /// <summary>
        /// 是否是预留位置
        /// </summary>
        public bool IsHold { get; set; }
        /// <summary>
        /// 默认音效
        /// </summary>
        public byte Audio { get; set; }
        /// <summary>
        /// 技能音效
        /// </summary>
        public byte AudioSkill { get; set; }

        /// <summary>
        /// tetory 本来是一个动态加载的回话序列（使用GC回收），会自动销毁
        /// </summary>
        UIAtlas attackerAtlas;
        /// <summary>
        /// Lazily instantiates the prefab at getResourcePath(true), parents the copy under the
        /// scene's cached component parent and caches its UIAtlas. The first get after a null
        /// assignment loads a new copy.
        /// </summary>
        public UIAtlas AttackerAtlas
        {
            get
            {
                if (attackerAtlas == null)
                {
                    // Resources.Load fetches the prefab and Instantiate makes the scene copy that
                    // the setter later destroys.
                    GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(getResourcePath(true)));
                    go.transform.parent = SceneManager.Instance.cachedComponentParent;
                    attackerAtlas = go.GetComponent<UIAtlas>();
                }
                return attackerAtlas;
            }
            set
            {
                // Only a null assignment destroys the current copy's GameObject; assigning another
                // atlas just replaces the reference.
                if(value == null && attackerAtlas != null)
                {
                    GameObject.Destroy(attackerAtlas.gameObject);
                }
                attackerAtlas = value;
            }
        }
        UIAtlas defenderAtlas;
        /// <summary>
        /// Same lifecycle as AttackerAtlas, using the Front path.
        /// </summary>
        public UIAtlas DefenderAtlas
        {
            get
            {
                if (defenderAtlas == null)
                {
                    GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(getResourcePath(false)));
                    go.transform.parent = SceneManager.Instance.cachedComponentParent;
                    defenderAtlas = go.GetComponent<UIAtlas>();
                }
                return defenderAtlas;
            }
            set
            {
                if (value == null && defenderAtlas != null)
                {
                    GameObject.Destroy(defenderAtlas.gameObject);
                }
                defenderAtlas = value;
            }
        }

        /// <summary>
        /// //得到资源路径（防御的资源路径和攻击的资源路径不同）
        /// </summary>
        /// <param name="isAttacker"></param>
        /// <returns></returns>
        public String getResourcePath(bool isAttacker)
        {
            // Example: Name "X" gives "Solider/Back/X/X" for the attacker and "Solider/Front/X/X"
            // for the defender.
            StringBuilder sb = new StringBuilder();
            sb.Append("Solider/");
            sb.Append(isAttacker ? "Back/" : "Front/");
            sb.Append(this.Name);
            sb.Append("/");
            sb.Append(this.Name);
            return sb.ToString();
        }
    }


    /// <summary>
    /// 主将管理
    /// </summary>
    public class SoliderManager
    {
        private SoliderManager() { }
        public static readonly SoliderManager instance = new SoliderManager();

        /// <summary>
        /// Filled once by loadJson. isLoaded marks that attempt even when no text was found, so a
        /// failed load is not retried and the list stays empty.
        /// </summary>
        private List<SoliderItem> items = new List<SoliderItem>();
        //是否已经加载json数据
        bool isLoaded = false;

        //存储阵法资源  路径 ====> 资源（texture对象）
        private Dictionary<string, Texture> soliderTextureMap = new Dictionary<string, Texture>();

        /// <summary>
        /// 根据编号获取item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SoliderItem getSoliderItem(short id)
        {
            // Loads the data on the first lookup; after that, a linear scan returns the first
            // matching id or null.
            if (!isLoaded)
                loadJson();
            foreach (var t in items)
            {
                if (t.Id == id)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// 删除non-used atlas，防止大于一定数量后优化错误
        /// </summary>
        public void clearAllDefenderAtlas()
        {
            // Walks only items that are already loaded and does not trigger a load; each null
            // assignment destroys that item's defender atlas copy.
            foreach (var t in items)
            {
                t.DefenderAtlas = null;
            }
        }

        public void removeUnuseAttackerAtlas(List<Int16> delets)
        {
            foreach (var d in delets)
            {
                // Goes through getSoliderItem, so this call may load the data; unknown ids are
                // skipped.
                var t = getSoliderItem(d);
                if (t != null)
                    t.AttackerAtlas = null;
            }
        }

        /// <summary>
        /// Returns the cached texture for a path, or loads it once from Resources and caches it.
        /// </summary>
        public Texture loadSoliderTexture(string path)
        {
            //尝试获取
            Texture t;
            if (soliderTextureMap.TryGetValue(path, out t))
                return t;
            else
            {
                //添加
                t = Resources.Load(path) as Texture;
                // A null result (a missing asset or one that is not a Texture) is cached too, so
                // later calls return null without reloading.
                soliderTextureMap.Add(path, t);
                return t;
            }
        }

        public void clearSoliderTexture()
        {
            // Drops only the map's references; the textures themselves are not unloaded here.
            soliderTextureMap.Clear();
        }

        #region 封住解析json数据api ，解析数据
        /// <summary>
        /// 解析文件数据
        /// </summary>
        private void loadJson()
        {
            String version = SceneManager.Instance.versionController.loadText(Tag.VERSION_NAME);
            if (version != null)
            {
                
                // Expects an object whose "solider" array holds entries with every Tag key. Parse
                // throws on a malformed value, such as an audio number outside 0–255.
                JsonData doc = JsonMapper.ToObject(version);
                JsonData roots = doc[Tag.XML_ITEM];
                for (int i = 0, iMax = roots.Count; i < iMax; ++i)
                {
                    Int16 id = Int16.Parse(roots[i][Tag.ID].ToString());
                    String name = roots[i][Tag.NAME].ToString();
                    String image = roots[i][Tag.IMAGE].ToString();
                    String position = roots[i][Tag.POSITION].ToString();
                    bool hold = bool.Parse(roots[i][Tag.HOLD].ToString());
                    byte audio = byte.Parse(roots[i][Tag.AUDIO].ToString());
                    byte audioSkill = byte.Parse(roots[i][Tag.AUDIO_SKILL].ToString());

                    byte[] tPosition = null;
                    // Position is a comma list: "1,2,3" becomes the bytes {1,2,3}, and an empty
                    // string leaves Position null.
                    if (!String.IsNullOrEmpty(position))
                    {
                        String[] pStr = position.Split(',');
                        tPosition = new byte[pStr.Length];
                        for (int j = 0, jMax = pStr.Length; j < jMax; ++j)
                            tPosition[j] = byte.Parse(pStr[j]);
                    }
                    SoliderItem item = new SoliderItem();
                    item.Id = id;
                    item.Name = name;
                    item.Image = image;
                    item.Position = tPosition;
                    item.IsHold = hold;
                    item.Audio = audio;
                    item.AudioSkill = audioSkill;
                    // Items are appended, so duplicate ids in the JSON are kept and lookups return
                    // the first one.
                    items.Add(item);
                }
                // Releases the parsed tree; the items keep only the strings and numbers copied out
                // of it.
                doc.Clear();
                doc = null;
                
            }
            isLoaded = true;
        }
        #endregion

    }
}
