/*
 * Exit dialog that offers rewards to take on leaving. setExitConfig shows the adviser tip and
 * keeps the config; the Response setter then reads how many rewards the player's vip level allows
 * and fills the ExitAwardItem slots; SelectionAward enforces that limit as checkboxes change;
 * OnExit sends the chosen award ids and either quits or returns to login.
 */
using System.Collections.Generic;
using com.think.data.cache.player;
using com.think.messages;
using LitJson;
using UnityEngine;

/// <summary>
/// Config classes filled by LitJson from the "ExitConfig" text; property names must match the JSON
/// keys.
/// </summary>
public class ExitAdviserTipConfigItem
{
	public string adviserName { get; set; }

	public int adviserImage { get; set; }

	public int adviserQianDaoCount { get; set; }
}

public class ExitAdviserTipTextConfigItem
{
	public int days { get; set; }
	
	public string templete { get; set; }
}

public class ExitAdviserTipConfig
{
	public string version { get; set; }

	public List<ExitAdviserTipConfigItem> adviserTipConfigs { get; set; }
	
	public List<ExitAdviserTipTextConfigItem> adviserTipTextConfigs { get; set; }
	
	/// <summary>
	/// exitAwardVipLv and exitAwardNum are parallel comma-separated lists: vip thresholds and the
	/// reward count each allows.
	/// </summary>
	public string exitAwardVipLv { get; set; }
	
	public string exitAwardNum { get; set; }
	
	public string exitAwardInfo { get; set; }
}

public class ExitViewScript : SceneViewer
{
	public bool isChangeUser;
	public UITexture textureAdviser;
	public UILabel labelAdviserName;
	public UILabel labelDesc;
	
	public UILabel labelViewInfo;
	
	public GameObject objQianDao;
	public GameObject objForce;

	public UISprite spriteExitButtonBackground;
	
	public ExitAwardItem[] Awards;
	
	private List<int> awardIds = new List<int>();
	private ExitAdviserTipConfig tempExitConfig;
	private string tip = "请至少放弃一项再继续选择";
	private string tip2 = "[ff0000]请再选择&项再退出";
	private int checkedNum;
	
	#region implemented abstract members of SceneViewer
	private MorrowAwardListResponse response;

	protected override void _OnAwake ()
	{
		base._OnAwake ();
		// 首先隐藏所有的Award
		if (Awards != null) {
			for (int i = 0, I = Awards.Length; i < I; i++) {
				Utils.SetActive(Awards[i].gameObject, false);
			}
		}
		if (objQianDao != null) {
			Utils.SetActive(objQianDao,false);
		}
	}
	
	protected override void _OnStart ()
	{
		base._OnStart ();
		SceneManager.IsExitDialog = true;
	}
	
	public void setExitConfig (ExitAdviserTipConfig exitConfig, int qianDaoCount)
	{
		if (objQianDao != null) {
			Utils.SetActive(objQianDao,true);
		}

		if (objForce != null) {
			Vector3 temppos = objForce.transform.localPosition;
			temppos.x = 0;
			objForce.transform.localPosition = temppos;
		}

		// Kept even when null so the Response setter can reuse it; a null here makes Response load
		// the config itself.
		tempExitConfig = exitConfig;
		if (textureAdviser != null) {
			try {
				if (exitConfig != null) {
					var exitConfigs = exitConfig.adviserTipConfigs;
					var adviserTipConfig = exitConfigs [0];
					for (int i = 0, I = exitConfigs.Count; i < I; i++) {
						if (qianDaoCount < exitConfigs [i].adviserQianDaoCount) {
							adviserTipConfig = exitConfigs [i];
							break;
						}
					}

					var needCount = adviserTipConfig.adviserQianDaoCount - qianDaoCount;

					var exitConfigs1 = exitConfig.adviserTipTextConfigs;
					string tipString = null;
					for (int i = 0, I = exitConfigs1.Count; i < I; i++) {
						if (exitConfigs1 [i].days == needCount) {
							tipString = exitConfigs1 [i].templete;
							break;
						}
					}
					if (tipString == null) {
						tipString = exitConfigs1 [exitConfigs1.Count - 1].templete;
					}
					tipString = tipString.Replace ("&", adviserTipConfig.adviserName);
					if (tipString.IndexOf('%') != -1) {
						tipString = tipString.Replace ("%", System.Convert.ToString (needCount));
					}
					labelDesc.text = tipString;
					labelAdviserName.text = adviserTipConfig.adviserName;
					Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
					Texture2D texture2D = Utils.LoadTextureAsResource ("guide/" + adviserTipConfig.adviserImage) as Texture2D;
					material.mainTexture = texture2D;
					textureAdviser.material = material;
				}
			} catch (System.Exception) {
			}
		}
	}
		
	public override void OnBack() {
		base.OnBack ();
		SceneManager.IsExitDialog = false;
	}
	
	public MorrowAwardListResponse Response
	{
		set
		{
			response = value;
			awardIds.Clear();
			// If setExitConfig has not run or got null, the config is loaded through the version
			// controller.
			if (tempExitConfig == null) {
				string exitConfig = global::SceneManager.Instance.versionController.loadText("ExitConfig");
				tempExitConfig = JsonMapper.ToObject<ExitAdviserTipConfig>(exitConfig);
			}
			
			string[] viplvs = tempExitConfig.exitAwardVipLv.Trim().Split(',');
			string[] nums = tempExitConfig.exitAwardNum.Trim().Split(',');
			labelViewInfo.text = tempExitConfig.exitAwardInfo;
			int vipLvl = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.vipLvl));
			// Keeps the count for the last threshold not above the player's vip level: with levels
			// "0,5,10", counts "1,2,3" and vip 7, checkedNum ends at 2; below the first threshold
			// it keeps its earlier value. nums needs at least as many entries as viplvs.
			for (int i = 0, I = viplvs.Length; i < I; i++) {
				int lvl = int.Parse(viplvs[i]);
				if (vipLvl < lvl) {
					break;
				}
				checkedNum = int.Parse(nums[i]);
			}
			
			if (response.__isset.resourceList) {
				
				int j = 0, k = 0;
				// Fills as many slots as both the list and Awards allow; j and k advance together.
				for (int awardI = response.ResourceList.Count, AwardI = Awards.Length; j < awardI && k < AwardI; j++, k++) {
					Utils.SetActive(Awards[j].gameObject, true);
					Awards[j].Response = response.ResourceList[j];
					// With a limit under 2 the checkboxes share this viewer as NGUI radio root, so
					// checking one unchecks the others.
					if (checkedNum < 2) {
						Awards[j].checkbox.radioButtonRoot = base.gameObject.transform;
					}
				}
			}
		}
	}
	# endregion
	
	private void OnExit ()
	{
		// Both branches report the selected awardIds; a normal exit then closes the SDK, saves
		// chat logs and quits, while a user change logs out, opens the login scene and queues a
		// heartbeat.
		if (!this.isChangeUser) {
			RequestFactory.sendExitGameRequest (awardIds);
			AndroidGameSdk.exitSdk ();
            com.think.manager.chat.ChatManager.instance.AllFriendChatLogSave();
			Application.Quit ();
		}else{
			RequestFactory.sendExitGameRequest (awardIds);
			AndroidGameSdk.logout();
			LoginViewScript sceneViewer = global::SceneManager.Instance.loadScene<LoginViewScript> (SceneID.LoginView);
			sceneViewer.Init();
			com.think.io.QueueCache.instance.addHeartRequest();
		}
	}

	internal void SelectionAward(ExitAwardItem exitAwardItem, bool isActivate)
	{
		if (isActivate)
		{
			if (awardIds.Count < checkedNum)
			{
				awardIds.Add(exitAwardItem.Response.Award_id);
				exitAwardItem.SetSelectionState(true);
			}
			else if (checkedNum == 1)
			{
				// With a limit of 1 and one already taken, the new id replaces it and only the
				// matching item stays highlighted.
				awardIds[0] = exitAwardItem.Response.Award_id;
				for (int i = 0, I = Awards.Length; i < I; i++) {
					if (Awards[i].Response != null) {
						if (Awards[i].Response.Award_id != exitAwardItem.Response.Award_id)
						{
							Awards[i].SetSelectionState(false);
						} else {
							Awards[i].SetSelectionState(true);
						}
					}
				}
			}
			else
			{
				// Over the limit the box is unchecked and the tip shown, skipping the sprite
				// update; limit 2 with two chosen rejects a third, and a limit of 0 rejects every
				// choice.
				exitAwardItem.checkbox.isChecked = false;
				AddViewTip2(Param.OTHER_Tip2, this.gameObject, tip);
				return;
			}
		}
		else
		{
			if (exitAwardItem.Response != null) {
				awardIds.Remove(exitAwardItem.Response.Award_id);
			}
			exitAwardItem.SetSelectionState(false);
		}
		// The exit button sprite depends on whether fewer ids are chosen than response.CheckedNum.
		spriteExitButtonBackground.spriteName = awardIds.Count < response.CheckedNum ? "20752" : "20751";
	}
}
