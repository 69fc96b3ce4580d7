/*
 * Loads strategy guide entries from a versioned JSON text on first access and caches them, and can
 * write a one-entry sample file under the project's Resources/json folder. writeJson serialises
 * any object with LitJson and replaces the target file.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using com.think.data.cache;
using System.IO;

namespace com.think.data.strategy{
	/// <summary>
	/// 攻略条目
	/// </summary>
	public class StrategyItem{
		public StrategyItem(){}
		public int id { get; set; }
		public string title { get; set; }
		public string content { get; set; }
	}

	/// <summary>
	/// 攻略集合
	/// </summary>
	public class StrategyItems{
		public StrategyItems(){}
		public string version { get; set; }
		public List<StrategyItem> items { get; set; }
	}

	public class StrategyManager
	{
		private StrategyManager(){}
		
		public static readonly StrategyManager instance =new StrategyManager();

		private StrategyItems mItems;

		private List<StrategyItem> items;
		public List<StrategyItem> Items{
			get{
				if(mItems==null){
					string json=SceneManager.Instance.versionController.loadText("strategy");
					// With empty or missing text nothing is cached, so Items returns null and the
					// load is attempted again on the next access.
					if(!string.IsNullOrEmpty(json)){
						mItems= JsonMapper.ToObject<StrategyItems>(json);
						items=mItems.items;
					}
				}
				return items;
			}
		}

		public void createTestData(){
			StrategyItems st=new StrategyItems();
			List<StrategyItem> its=new List<StrategyItem>();
			StrategyItem item=new StrategyItem();
			item.id=10000;
			item.title="title";
			item.content="content";
			its.Add(item);
			st.version="0.0.0";
			st.items=its;
			// Writes under Application.dataPath, so the file goes into the project's source assets
			// rather than a runtime data folder.
			writeJson(Application.dataPath+"/Resources/json/"+"strategy.txt",st);
		}

		public static void writeJson(string path,object o){
			string json=JsonMapper.ToJson(o);
			// Any existing file is deleted first, so the written JSON fully replaces it rather
			// than being appended.
			if(File.Exists(path)){
				File.Delete(path);
			}
			using(StreamWriter sw =File.CreateText(path)){
				sw.Write(json);
			}
		}

		
	}
}
