/*
 * Reward popup scene. Assigning Response, or AwardLis which uses only its first element, creates
 * one RewardItem per resource under grid and shifts the grid when there are few items. _OnStart
 * puts a portrait into textureLook: the player's own portrait, mirrored, when there is no adviser
 * image, and otherwise the guide image. OnGetReward sends a stage dungeon request using the
 * response's ids. EndViewTips closes the view and sends "EndBox" to EventReceiver.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using com.think.messages;
using com.think.data.cache;

public class RewardViewer : SceneViewer {

	public UIGrid grid;

	public GameObject EventReceiver {
		get;
		set;
	}

	public GameObject objPrfabs;

	public UITexture textureLook;

	AwardBoxRensponse response;
	public AwardBoxRensponse Response{
		set {
			response = value;
			int n = response.ResourceList.ListResponse.Count;
			foreach(ResourceResponse item in response.ResourceList.ListResponse){
				GameObject obj = Utils.getInst(grid.gameObject,objPrfabs);
				if(obj != null){
					obj.GetComponent<RewardItem>().Response = item;
				}
			}
			grid.Reposition ();
			
			// Fewer than four items lower the grid by 75, and one or two also shift it right by
			// 150/n in integer division. So n = 2 moves it by 75, n = 1 by 150, and n = 3 or 0
			// only lowers it.
			if(n < 4){
				Vector3 position = grid.transform.localPosition;
				position.y -= 75;
				if(n<3 && n>0){
					position.x+=150/n;
				}
				grid.transform.localPosition = position;
			}
		}
	}

	protected override void _OnStart(){
		base._OnStart ();
		if (GameCache.currentAdviserImageId == 0) {
			Material mat = new Material (Shader.Find ("Unlit/Transparent Colored"));
			string icon = Convert.ToString(com.think.data.cache.player.PlayerManager.instance.Icon);
			Texture2D t2d = Utils.LoadTextureAsResource("Login/Player-" + icon) as Texture2D ;
			mat.mainTexture = t2d;
			textureLook.material = mat;
			textureLook.transform.localScale = new Vector3 (279, 586,1);
			// Setting the Y rotation to 180 while keeping X and Z mirrors the player portrait
			// horizontally.
			Quaternion q = textureLook.transform.localRotation;
			q = Quaternion.Euler(q.eulerAngles.x, 180, q.eulerAngles.z);
			textureLook.transform.localRotation = q;
			textureLook.pivot = UIWidget.Pivot.Bottom;
		} else {
			Material mat = new Material (Shader.Find ("Unlit/Transparent Colored"));
			Texture2D t2d = Utils.LoadTextureAsResource("guide/" + GameCache.currentAdviserImageId) as Texture2D ;
			mat.mainTexture = t2d;
			textureLook.material = mat;
			textureLook.transform.localScale = new Vector3 (316, 450,1);
			textureLook.pivot = UIWidget.Pivot.Bottom;
		}
	}

	private List<AwardBoxRensponse> awardLis;
	public List<AwardBoxRensponse> AwardLis{
		set{
			awardLis = value;
			// An empty list throws here; only the first award is displayed.
			Response = awardLis [0];
		}
	}

	void OnGetReward(){
		if (response != null) {
			RequestFactory.SendDungeonRequest((byte)DungeonTypes.Stage,response.DungeonId,0,response.DungeonMapID,false, response.Award_id,true);
		}
	}

	protected override void EndViewTips(){
		OnBack();
		// DontRequireReceiver avoids an error when no component on EventReceiver handles "EndBox".
		EventReceiver.SendMessage ("EndBox",SendMessageOptions.DontRequireReceiver);
	}
}
