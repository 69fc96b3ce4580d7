/*
 * Holds the shop menu configuration as a lazily loaded singleton. The first read of
 * ShopMenuConfigValue loads the text named ShopMenuConfig through the version controller and maps
 * it with LitJson; test instead fills the cache with four fixed menus, replacing any loaded value.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using com.think;

public class ShopManager{
	private ShopManager(){}
	public static readonly ShopManager instance =new ShopManager();

	private static readonly string JSON_FILE_NAME="ShopMenuConfig";

	private ShopMenuConfig mShopMenuConfig;

	public ShopMenuConfig ShopMenuConfigValue{
		get{
			// Loaded only once; later reads return the cached object, even one set by test.
			if(mShopMenuConfig==null){
				string txt=SceneManager.Instance.versionController.loadText(JSON_FILE_NAME);
				mShopMenuConfig=JsonMapper.ToObject<ShopMenuConfig>(txt);
			}
			return mShopMenuConfig;
		}
	}

	public void test(){
		byte[] types=new byte[]{5,6,7,8};
		string[] names = new string[]{"热卖商品","限时抢购","铜钱商品","打折专区"};
		List<ShopMenu> mmList=new List<ShopMenu>();
		for(int i=0;i<types.Length;i++){
			ShopMenu sm=new ShopMenu();
			sm.shopMenuIcon=0;
			sm.shopMenuType=types[i];
			sm.shopMenuName=names[i];
			// Only the first of the four menus starts selected.
			if(i==0){
				sm.selection=true;
			}
			mmList.Add(sm);
		}
		mShopMenuConfig=new ShopMenuConfig();
		mShopMenuConfig.version="0.0.1";
		mShopMenuConfig.shopMenuList=mmList;
	}

	/// <summary>
	/// ShopMenu。
	/// </summary>
	public  class ShopMenu{
		public ShopMenu(){}
		public byte shopMenuType{get;set;}
		public string shopMenuName{get;set;}
		public int shopMenuIcon{get;set;}
		public bool selection{get;set;}
	}

	/// <summary>
	/// ShopMenuConfig
	/// </summary>
	public  class ShopMenuConfig{
		public ShopMenuConfig(){}
		public string version{get;set;}
		public List<ShopMenu> shopMenuList{get;set;}
	}
}
