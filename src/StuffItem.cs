/*
 * One debris bag cell: setting Response fills name, amount, icon and fragment overlay, and a click
 * opens viewer 60623 with the same response.
 */
using UnityEngine;
using com.think.messages;

public class StuffItem : MonoBehaviour {

	public UITexture mTexIcon;
	public UITexture mTexFrag;
	public UILabel mLblName;
	public UILabel mLblNum;
	private DebrisBagResponse response;

	public DebrisBagResponse Response{
		get{return response;}
		set{ 
			response = value; 
			InitItem();
		}
	}

	void Start () {
		UIEventListener.Get(this.gameObject).onClick = OnClickDetails;
	}

	private void InitItem(){
		if(response == null)
			return;

		mLblName.text = response.DebrisDetail.Debris_name;
		mLblNum.text = response.Amount.ToString();
		Material mat = Utils.GetMaterial("Ui/" + response.DebrisDetail.Icon_id);
		if(mat)
		{
			mTexIcon.material = mat;
		}
		// The fragment overlay shows only for Type 1, matching FragItemDetailViewScript.
		mTexFrag.gameObject.SetActive(response.DebrisDetail.Type == 1);
	}

	private void OnClickDetails(GameObject go){
		FragItemDetailViewScript scene = SceneManager.Instance.loadScene<FragItemDetailViewScript>(60623);
		// Response is passed only if the scene loaded.
		if(scene)
			scene.Response = response;
	}
}
