/*
 * Shows the result panels after a fight: rewards or failure hints, star ratings, follow-up
 * screens, and how the player leaves them. FightRaidersPlayerInfos fills one strategy row and can
 * ask for another player's fight details. FightResultOperationScript takes a PlayerFightResponse
 * once, sets a flag texture from the result type and, 1.8 seconds later, spawns either an item
 * prefab or a borrow-general help prefab. FightResultOperationScript2 is the fuller panel: each
 * Response assignment reruns Init, which branches on victory, plain failure or failure with a
 * borrow list, then counts loss labels up. The static FightBackToDoEvent collects callbacks that
 * OnBack fires once and then clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.think.messages;
using com.think.data.prefab;
using com.think.data.cache.lockscene;
using com.think.data.cache.player;
using com.think.scene.generalStar;

/// <summary>
/// One player row in the fight strategy list; assigning Response pushes the name and star row into
/// the widgets.
/// </summary>
public class FightRaidersPlayerInfos : MonoBehaviour
{
    public UILabel labelName;
    public UISprite[] spriteFightStar;

    private FightStrategyResponse response;
    public FightStrategyResponse Response
    {
        set
        {
            // Kept so OnCheckPlayer can send this entry's Id; the setter dereferences value, so it
            // must not be null.
            response = value;
            Debug.Log(" --------攻略 " + response);
            // For example, user name "A" at level 12 shows as "A Lv.12".
            PlayerName = response.User_name + " Lv." + response.User_level;
            FightLv = response.Star_lvl;
        }
    }

    public string PlayerName
    {
        set
        {
            labelName.text = value;
        }
    }

    public int FightLv
    {
        set
        {
            // Lights 5 - value slots from index 0 with sprite "10210" at full alpha, so Star_lvl 2
            // lights slots 0 to 2. Slots past that count are left as they were, and a value of 5
            // or more lights none.
            int length = 5 - value;
            for(int i=0;i<length;i++)
            {
                spriteFightStar[i].spriteName = "10210";
                spriteFightStar[i].alpha = 1;
            }
        }
    }

    void OnCheckPlayer()//查看他人
    {
        // Sends the inquiry with this row's Id and a second argument of 1, then hides the scene
        // 60621 result panel rather than destroying it.
        RequestFactory.sendInquiresFightRequest(response.Id,1);
        FightResultOperationScript2 script = SceneManager.Instance.getSceneViewer<FightResultOperationScript2>(60621);
        if(script != null)
        {
            Utils.SetActive(script.gameObject, false);
        }
    }
}
/// <summary>
/// Older single-use result view that shows a result flag and then spawns the reward or help prefab
/// under tranParnt.
/// </summary>
public class FightResultOperationScript : SceneViewer {
	public UITexture textureFlag;
	public GameObject objFightResult;
	public GameObject[] objFightResult2;
	
	public Transform tranParnt;

	PlayerFightResponse response;
	public PlayerFightResponse Response
	{
		get {return response;}
		// Only the first assignment is kept, and Init runs once; later assignments are ignored
		// because inst stays true.
		set{
			if(!inst)
				{ inst = true; response = value; Init();}
		}
	}
	bool inst;

	/*关闭按钮*/
	public void OnCloseView()
	{
		// Unregisters the scene id before destroying the object so the scene manager keeps no
		// stale entry.
		this.SceneManager.RemoveSceneId (this.SceneId);
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// Indexed by Result_type: 0 to 4 give "fight/10117", 5 to 9 give "fight/10122" and 10 gives
	/// "fight/10119". Any other value throws IndexOutOfRangeException.
	/// </summary>
	string[] tps = new string[11]{"fight/10117","fight/10117","fight/10117","fight/10117","fight/10117","fight/10122","fight/10122","fight/10122","fight/10122","fight/10122","fight/10119"};
	/*初始化 */
	public void Init() {
        if (response != null)
        {
            if (textureFlag != null)
            {
                // A new material is built on each Init, so the flag texture is not shared with
                // other widgets.
                Material m = new Material(Shader.Find("Unlit/Transparent Colored"));
                m.mainTexture = Utils.LoadTextureAsResource(tps[response.Result_type]);
                textureFlag.material = m;
            }
            if (objFightResult != null && objFightResult2 != null && objFightResult2.Length > 0)
            {
                // Index 0 is shown on success and 1 on failure, so a failure needs two entries.
                // InitFightResult is called by name through Invoke, so renaming it breaks the
                // delay.
                Utils.SetActive(objFightResult2[response.IsSucc ? 0 : 1], true);
                Invoke("InitFightResult", 1.8f);
            }
        }
	}
	
	/*战斗物品 */
	void InitFightResult()
	{
		Utils.SetActive (objFightResult,false);
		
		// The condition reduces to IsSucc or a null borrow list. The else branch therefore runs
		// only for a failure that carries a borrow list.
		if(response.IsSucc || (!response.IsSucc && response.BorrowGeneralList == null))//攻城战物品
		{
			GameObject effectInst = Utils.getInst(tranParnt.gameObject,PrefabComponentManager.instance.GetPrefabComponent(Param.FIGHT_RESULT_ITEM));
			FightResultItem fightRes = effectInst.GetComponent<FightResultItem>();
			fightRes.MPatrnt = this;
			fightRes.Response = response;
		}
		else if(!response.IsSucc && response.BorrowGeneralList != null)//攻城战战败  求援
		{
			GameObject effectInst = Utils.getInst(tranParnt.gameObject,PrefabComponentManager.instance.GetPrefabComponent(Param.FIGHT_RESULT_HELP));
			FightRequesGeneralHelpScript fight = effectInst.GetComponent<FightRequesGeneralHelpScript>();
			fight.BoorowGenerals = response.BorrowGeneralList;
		}
	}
	
	/// <summary>
	/// Clears the fight flags in the shared caches and queues a LockSceneItem with SceneId 0 and
	/// Style 8 on the scene manager.
	/// </summary>
	public override void OnBack ()
	{
		PlunderViewer.isFight = false;
		GameCache.saveDugeon = null;
		GameCache.IsLockFightResult = false;
		var item = new LockSceneItem();
		item.SceneId = 0;
		item.Style = 8;
		SceneManager.Instance.AddLockScene(item);
	}
	protected override void _OnStart ()
	{
		base._OnStart ();
		// Every child camera without a CameraExcept component gets orthographicSize 1; cameras
		// that carry one keep their size.
		var lst=GetComponentsInChildren<Camera>();
		if(lst!=null){
			for(int i=0,count=lst.Length;i<count;i++){
				var ce = lst[i].GetComponent<CameraExcept>();
				if(ce==null){
					lst[i].orthographicSize=1;
				}
			}
		}
	}
}

/// <summary>
/// Main fight result panel holding the victory rewards, failure hints, share, replay and return
/// buttons.
/// </summary>
public class FightResultOperationScript2 : SceneViewer {
	/*战斗反馈——继续操作*/
	public static FightBackToDo FightBackToDoEvent;
	
	public UIAtlas[] m_Atlas;
 	public GameObject mObjVictory;												//胜利按钮界面
	public GameObject mObjFailure;												//战败按钮界面
	public GameObject mObjAnchor;												//按钮界面父物体
	public GameObject mObjShare;												//分享按钮
	public GameObject[] starts;													//星星
	public GameObject[] rewards;												//奖励物品格子
	public UILabel[] labelItems;												//物品名称
	public UISprite[] spriteItems;												//物品图标
	public UITexture[] mTexs;													//武将 军魂
	public UITexture[] mFrags;													//残页 机关
	public UILabel mLblShaDi;													//沙砾
	public UILabel mLblSunBing;													//损兵
	UIAtlas atlas_icon;
	UIAtlas atlas_ui2;

	public Transform tranFightEffect;
	public GameObject objCommon;
	public FunctionNotify[] functions;
	public UISprite[] sprites;
	public FightRequesGeneralHelpScript GeneralHelp;
	public Transform tranFightRaider;//攻略页面

	PlayerFightResponse response;
	public PlayerFightResponse Response
	{
		get {return response;}
		set{ 
			{ response = value; Init(); }
		}
	}
	
	/// <summary>
	/// Set in _OnAwake and cleared in _OnDestroy. If two panels exist, the last one awakened wins,
	/// and destroying either one nulls it.
	/// </summary>
	public static FightResultOperationScript2 instance = null;
	
	protected override void _OnAwake ()
	{
		base._OnAwake ();
		instance = this;
	}
	
	protected override void _OnDestroy ()//释放
	{
		base._OnDestroy ();
		instance = null;
	}
	
	protected override void _OnStart ()
	{
		base._OnStart ();
		var lst=GetComponentsInChildren<Camera>();
		if(lst!=null){
			for(int i=0,count=lst.Length;i<count;i++){
				var ce = lst[i].GetComponent<CameraExcept>();
				if(ce==null){
					lst[i].orthographicSize=1;
				}
			}
		}
	}
	
	/// <summary>
	/// objIcon and objName are indexed by award Type from 0 to 19. An empty icon entry makes the
	/// generic reward branch use atlas_icon instead of atlas_ui2.
	/// </summary>
	string[] objIcon = new string[] 
	{ string.Empty, "10084", "10083", "10080", "10211", "10081", string.Empty, 
		"10077", "10082", string.Empty, "10115", "10116", "10080", "10078", string.Empty, 
		string.Empty, string.Empty, "20854", string.Empty,"10076"};
	string[] objName = new string[]{"物品","铜钱","金币","军功","玉石","军令","知识点","粮食","龙魂","秘籍残页","君主经验","将魂","功勋","兵力","积分","星星","兵法","贡献值" , "碎片","银锭"};
	int[] objIconFather = new int[] {0,1,1,1,1,1,0,1,1,0,1,1,1,1,0,0,0,1,0,1};
	
	public override void OnBack ()
	{
		PlunderViewer.isFight = false;
		GameCache.saveDugeon = null;
		GameCache.IsLockFightResult = false;
		var item = new LockSceneItem();
		item.SceneId = 0;
		item.Style = 8;
		SceneManager.Instance.AddLockScene(item);
		if (FightBackToDoEvent != null) {
			FightBackToDoEvent();
			FightBackToDoEvent = null;
		}
	}
	
	#region 胜利  战败
	void Init()
	{
		if (response == null) return;
		
		// Same reduction as in FightResultOperationScript: the help branch runs only for a failure
		// with a non-null borrow list.
		if(response.IsSucc || (!response.IsSucc && response.BorrowGeneralList == null))//攻城战物品
		{
			if (response.IsSucc)
			{InitVictory();}
			else{InitFailure();}
		}
		else if(!response.IsSucc && response.BorrowGeneralList != null)//攻城战战败  求援
		{
			// Both button groups are hidden so that only the spawned help prefab under mObjAnchor
			// is shown.
			mObjFailure.SetActive(false);
			mObjVictory.SetActive(false);
			
			GameObject effectInst = Utils.getInst(mObjAnchor,PrefabComponentManager.instance.GetPrefabComponent(Param.FIGHT_RESULT_HELP));
			FightRequesGeneralHelpScript fight = effectInst.GetComponent<FightRequesGeneralHelpScript>();
			fight.BoorowGenerals = response.BorrowGeneralList;
		}
		
		//沙砾、损兵等滚动动画
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", response.AttackerLoss, "onupdate", "OnTextSunBing", "time", 2f));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", response.TargetLoss, "onupdate", "OnTextShadi", "time", 2f));
	}
	
	void InitVictory()//胜利
	{
		mObjVictory.SetActive(true);
		mObjFailure.SetActive(false);
		
		string name = Convert.ToString(PlayerManager.instance.GetProperty(Property.userName));
		// The share button appears only when the attacker name equals the current user's name and
		// CrossServerWar6ViewScript.Exit is false.
		if(response.AttackerName.Equals(name) && !CrossServerWar6ViewScript.Exit)
		{
			Utils.SetActive(mObjShare, true);
		}
		
		// The star count is 5 - Result_type, so Result_type 2 reveals three stars 0.3 seconds
		// apart. starts must hold that many entries.
		int num = 5 - response.Result_type;
		StartCoroutine(ShowStart(num));//战斗结果
		// The atlases come from the first and last sprite slots and must be set before
		// ShowRewards, which reads them.
		atlas_ui2 = spriteItems[0].atlas;
		atlas_icon = spriteItems[spriteItems.Length - 1].atlas;
		ShowRewards();
	}
	
	IEnumerator ShowStart(int num)
	{
		int count = 0;
		while(count < num)
		{
			Utils.SetActive(starts[count], true);
			yield return new WaitForSeconds(0.3f);
			count++;
		}
	}
	
	void ShowRewards()//奖励
	{
		// count is the next free slot, and each positive resource claims one in the fixed order
		// below, labelled with the first two characters of its source name. Only General_soul and
		// listAward entries check count < 5, so the slot arrays must hold every earlier resource
		// that can be positive.
		int count = 0;
		List<GameObject> list = new List<GameObject>();
		if(response.Money > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[0], labelItems[count], Param.SOURCE_NAME[0].Substring(0, 2), response.Money.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Exploit > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[2], labelItems[count], Param.SOURCE_NAME[2].Substring(0, 2), response.Exploit.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Prestige > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[3], labelItems[count], Param.SOURCE_NAME[3].Substring(0, 2), response.Prestige.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Adam_war > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[7], labelItems[count], Param.SOURCE_NAME[7].Substring(0, 2), response.Adam_war.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Food > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[6], labelItems[count], Param.SOURCE_NAME[6].Substring(0, 2), response.Food.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Technique > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[5], labelItems[count], Param.SOURCE_NAME[5].Substring(0, 2), response.Technique.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Fragment > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[8], labelItems[count], Param.SOURCE_NAME[8].Substring(0, 2), response.Fragment.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.Exp > 0)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[9], labelItems[count], Param.SOURCE_NAME[9].Substring(0, 2), response.Exp.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.General_soul > 0 && count < 5)
		{
			SetReward(atlas_ui2, spriteItems[count], Param.SOURCE_ICON[10], labelItems[count], Param.SOURCE_NAME[10].Substring(0, 2), response.General_soul.ToString());
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.ItemID != 0)//战利品
		{
			// Loot uses its image id as the sprite name in atlas_icon, with a fixed amount of "1".
			SetReward(atlas_icon, spriteItems[count], response.ItemImage.ToString(), labelItems[count], response.ItemName, "1");
			list.Add(rewards[count]);
			
			SetTexs(count);
			
			count++;
		}
		
		if(response.__isset.listAward)//新版掉落接口
		{
			for(int i = 0, max = response.ListAward.Count; i < max; i++)
			{
				if(count < 5)
				{
					ResourceResponse award = response.ListAward[i];
					// For type 15, the sprite comes from StarIcons at Icon - 1, so Icon 3 uses
					// starEX[2]. When the StarIcons2 entry is not "0", a copy of the slot sprite
					// is made under the same parent, one depth higher, at z -0.03 and scale 28 by
					// 71.
					if(award.Type == 15)
					{//设置星级底图
						var starEX=GeneralStarManager.instance.StarIcons();
						var infoEX = GeneralStarManager.instance.StarIcons2();
						var temIndex = ( award.Icon - 1);
						if( award.Icon > 0 && !infoEX[temIndex].Equals("0") )
						{
							var SpiInst=Utils.getInst(spriteItems[count].transform.parent.gameObject,spriteItems[count].gameObject);
							var tmp=SpiInst.GetComponent<UISprite>();
							tmp.atlas = atlas_icon;
							tmp.spriteName =  infoEX[temIndex];
							tmp.transform.localPosition =new Vector3(0,0,-0.03f);
							tmp.transform.localScale =new Vector3(28,71,1);
							tmp.depth = spriteItems[count].depth +1;
						}
						SetReward(atlas_icon, spriteItems[count], award.Icon  > 0 ? starEX[(award.Icon - 1)] : objIcon[award.Type], 
						    labelItems[count], !string.IsNullOrEmpty(award.Resource) ? award.Resource : objName[award.Type], 
						          award.Num.ToString());
						
						SetTexs(count);
						
					}
					else if (award.Type == 18 || award.Type == 20)
					{
						// Types 18 and 20 show a texture loaded as "Ui/" plus the icon and hide
						// the sprite. SetTexs is not called, so mTexs keeps this material; only
						// type 20 clears the mFrags overlay.
						Material m = Utils.GetMaterial("Ui/" + award.Icon);
						mTexs[count].material = m;
						spriteItems[count].gameObject.SetActive(false);
						labelItems[count].text = string.Format("{0}  +{1}", award.Resource, award.Num);
						if(award.Type == 20)
						{
							mFrags[count].material = null;
						}
					}
					else
					{
						// A positive Icon is used as the sprite name; otherwise the table icon is
						// used. A non-empty Resource replaces the table name.
						SetReward(string.IsNullOrEmpty(objIcon[award.Type]) ? atlas_icon : atlas_ui2, spriteItems[count], 
						          award.Icon  > 0 ? award.Icon.ToString() : objIcon[award.Type], 
						          labelItems[count], !string.IsNullOrEmpty(award.Resource) ? award.Resource : objName[award.Type], 
						          award.Num.ToString());
						
						SetTexs(count);
					}
					
					list.Add(rewards[count]);
					
					count++;
				}
			}
		}
		
		// The reveal order follows the slot objects' names, not the order in which rewards claimed
		// their slots.
		list.Sort(delegate (GameObject left, GameObject right){ return string.Compare(left.name, right.name);});//排序
		
		StartCoroutine(ShowRewardList(list));//掉落动画
	}
	
	//奖励动画
	IEnumerator ShowRewardList(List<GameObject> list)
	{
		// Waits 0.3 seconds before each reveal, the first included.
		int i = 0;
		while(i < list.Count)
		{
			yield return new WaitForSeconds(0.3f);
			list[i].gameObject.SetActive(true);
			i++;
		}
	}
	
	//物品图标 名称 数量
	void SetReward(UIAtlas atlas, UISprite sprite , string icon, UILabel label, string name, string num)
	{
		sprite.atlas = atlas;
		sprite.spriteName = icon;
		label.text = string.Format("{0}  +{1}", name, num);
	}
	
	void SetTexs(int index)
	{
		// Clears both texture overlays so that a sprite-based reward shows only its sprite.
		mTexs[index].material = null;
		mFrags[index].material = null;
	}
	
	void InitFailure()//战败
	{
		mObjVictory.SetActive(false);
		mObjFailure.SetActive(true);
		if(response.__isset.defeat_score)//战败最低分部件 高亮显示
		{
			// After sortByScore, the entries run from highest score to lowest, with ties in
			// ascending Index. All of this step depends on the defeat_score set flag, including
			// the help and strategy parts.
			response.Defeat_score.Sort(sortByScore);
			foreach(PlayerFightScoreResponse info in response.Defeat_score)
			{
				sprites[info.Index].spriteName = info.Icon;
				sprites[info.Index].MakePixelPerfect();
			}
			
			if(GeneralHelp && response.__isset.borrowGeneralList)
			{
				GeneralHelp.BoorowGenerals = response.BorrowGeneralList;
			}
			if (response.ListFightStrategy != null &&
			    response.ListFightStrategy.Count > 0)//展示战斗攻略
			{
				UnityEngine.Object prefab = PrefabComponentManager.instance.GetPrefabComponent(Param.FIGHT_RESULT_RAIDERS);
				if(prefab != null)
				{
					// The strategy list prefab is spawned under tranFightRaider only when the
					// prefab loads and the list is non-empty.
					FightRaiders fight = Utils.getInst(tranFightRaider.gameObject,prefab).GetComponent<FightRaiders>();
					fight.ListFightStrategy = response.ListFightStrategy;
				}
			}
		}
	}
	
	//战败动画
	void OnAnimationEnd()
	{
		if(response.__isset.defeat_score)
		{
			response.Defeat_score.Sort(sortByScore);
			// After sorting, the last entry holds the lowest score. With scores 5, 3 and 3, both
			// parts scored 3 are animated. An empty list makes the index -1 and throws.
			byte lowerScore = response.Defeat_score[response.Defeat_score.Count - 1].Score;
			foreach(PlayerFightScoreResponse info in response.Defeat_score)
			{
				if(info.Score == lowerScore)
				{
					// Moves the part down 32 units and ping-pongs its sprite scale to 1.2 times,
					// with z kept at 1, over 0.4 seconds. Each call adds new tween components.
					TweenPosition tweenPosition = functions[info.Index].gameObject.AddComponent<TweenPosition>();
					Vector3 from = functions[info.Index].transform.localPosition;
					Vector3 to = functions[info.Index].transform.localPosition;
					to.y = from.y - 32;
					tweenPosition.from = from;
					tweenPosition.to = to;
					tweenPosition.duration = 0.4f;
					
					TweenScale tweenScale = sprites[info.Index].gameObject.AddComponent<TweenScale>();
					Vector3 s1 = sprites[info.Index].transform.localScale;
					Vector3 s2 = s1 * 1.2f;
					s2.z = 1;
					tweenScale.from = s1;
					tweenScale.to = s2;
					tweenScale.style = UITweener.Style.PingPong;
					tweenScale.duration = 0.4f;
					
				}
			}
		}
	}

	void OnFightFail(int index)
	{
		// Does nothing while the result is locked. The event is nulled before OnBack so that its
		// callbacks are dropped, not fired.
		if(GameCache.IsLockFightResult) return;

		CameraMaskControl.ResetFocus();
		FightResultOperationScript2.FightBackToDoEvent = null;
		OnBack();
		
		SceneManager.Instance.RemoveScene(60615);
		SceneManager.Instance.RemoveScene(60612);
		SceneManager.Instance.RemoveScene(60611);
		SceneManager.Instance.RemoveScene(60912);
		// Scenes 60615, 60612, 60611 and 60912 are removed both through RemoveScene and
		// RemoveSceneId.
		SceneManager.Instance.RemoveSceneId(60615);
		SceneManager.Instance.RemoveSceneId(60612);
		SceneManager.Instance.RemoveSceneId(60611);
		SceneManager.Instance.RemoveSceneId(60912);
		// Only indexes 1, 2, 4 and 5 load a scene; any other index just leaves the panel.
		switch(index)
		{
		case 1://赤壁战 濮阳战役 三国霸业
			SceneManager.Instance.loadScene(60005);
			break;
		case 2://跨服站
			SceneManager.Instance.loadScene(60040);
			break;
		case 4://攻城战
			SceneManager.Instance.loadScene(60015);
			break;
		case 5://占星
			SceneManager.Instance.loadScene(60007);
			break;
		}
	}

	/// <summary>
	/// Higher scores sort first, and equal scores sort by ascending Index, which gives a stable
	/// order for the highlight pass.
	/// </summary>
	int sortByScore(PlayerFightScoreResponse a, PlayerFightScoreResponse b)
	{
		if(a.Score > b.Score){return -1;}
		else if(a.Score < b.Score){return 1;}
		else 
		{
			if(a.Index > b.Index){return 1;}
			else if (a.Index < b.Index){return -1;}
			return 0;
		}
	}
	#endregion
	
	#region 分享
	void OnShare()
	{
		// Sends the share request with type 3, the fight Id and the share name.
		RequestFactory.sendToShowOffRequest(3, response.Id, response.Fight_share_name);
	}
	#endregion
	
	#region 回放
	void OnPlayBack()
	{
		// The scene 50106 viewer may be either of two fight views. This panel is removed before
		// playback starts, and any other viewer type does nothing.
		SceneViewer viewer = SceneManager.Instance.getSceneViewer(50106);
		if(viewer != null)
		{
			if(viewer.GetType() == typeof(FightQueueScript))
			{
				FightQueueScript fight = viewer as FightQueueScript;
				SceneManager.Instance.RemoveScene(SceneId);
				fight.PlayBack();
			}
			else if(viewer.GetType() == typeof(FightView))
			{
				FightView fight = viewer as FightView;
				SceneManager.Instance.RemoveScene(SceneId);
				fight.PlayBack();
			}
		}
	}
	#endregion
	
	#region 返回
	public void _OnBack()
	{
		// A win with a question response takes precedence over one with plunder data. Either case
		// hides the effect, spawns a follow-up panel and returns without calling OnBack, so this
		// panel stays open.
		if (response.IsSucc)
		{
			if(response.QuestionResponse != null)//普通占星
			{
				Utils.SetActive (tranFightEffect.gameObject, false);
				GameObject effectInst = Utils.getInst(mObjAnchor,PrefabComponentManager.instance.GetPrefabComponent(Param.FIGHT_RESULT_QUESTION));
				QuestionView fight = effectInst.GetComponent<QuestionView>();
				fight.Response = response.QuestionResponse;
				return;
			}
			else if (response.PlunderGarrison != null)//掠夺界面
			{
				Utils.SetActive (tranFightEffect.gameObject, false);
				GameObject effectInst = Utils.getInst(mObjAnchor,PrefabComponentManager.instance.GetPrefabComponent(Param.FIGHT_RESULT_PLUNDER));
				FightPlunder fight = effectInst.GetComponent<FightPlunder>();
				fight.Response = response.PlunderGarrison;
				return;
			}
		}
		 
		// Fires OnBack, which also runs any registered FightBackToDoEvent callbacks, then removes
		// scene 60611.
		OnBack();
		SceneManager.Instance.RemoveSceneId(60611);
	}
	
	public void OnCloseView()
	{
		this.SceneManager.RemoveSceneId (this.SceneId);
		GameObject.Destroy(gameObject);
	}
	#endregion 
	
	#region 监听
	void OnTextShadi(int text)
	{
		mLblShaDi.text = text.ToString();
	}
	
	void OnTextSunBing(int text)
	{
		mLblSunBing.text = text.ToString();
	}
	
	public static void Regist(FightBackToDo doEvent)
	{
		// Handlers accumulate with += until the next OnBack fires them and clears the list.
		FightBackToDoEvent += doEvent;
	}
	
	public static void UnRegist(FightBackToDo doEvent)
	{
		FightBackToDoEvent -= doEvent;
	}
	#endregion

	public void SetCommonAble(bool isAble)
	{ 
		// Shows or hides the shared objCommon group.
		objCommon.SetActive (isAble);
	}
}
