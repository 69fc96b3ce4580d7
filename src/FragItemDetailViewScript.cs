/*
 * Detail view for one debris bag entry: setting Response fills its fields, and OnClickToSell sends
 * the chosen request and closes the view.
 */
using UnityEngine;
using com.think.messages;

public class FragItemDetailViewScript : SceneViewer
{

	public UITexture m_TexIcon;
	public UITexture mTexFrag;
	public UILabel m_LblName;
	public UILabel m_LblDesc;
	public UILabel m_LblNum;
	public UILabel m_LblPrice;
	private DebrisBagResponse response;

	public DebrisBagResponse Response {
		get{return response;}
		set{ response = value;Init();}
	}

	private void Init(){
		if(response == null)
			return;

		Material mat = Utils.GetMaterial("Ui/" + response.DebrisDetail.Icon_id);
		// The icon keeps its previous material when none is found for Icon_id.
		if(mat)
		{
			m_TexIcon.material = mat;
		}
		mTexFrag.gameObject.SetActive(response.DebrisDetail.Type == 1);
		m_LblName.text = response.DebrisDetail.Debris_name;
		m_LblNum.text = response.Amount.ToString();
		m_LblDesc.text = response.DebrisDetail.Description;
		m_LblPrice.text = response.DebrisDetail.Recover.ToString();
	}

	private void OnClickToSell(int type){
		// Type 1 sends operation 4, anything else 5, for this Debris_id; the follow-up request 3
		// goes after it, then the view closes.
		if(type == 1){
			RequestFactory.SendSpecialEquipmentRequest(4, 0, response.Debris_id);
		}else{
			RequestFactory.SendSpecialEquipmentRequest(5, 0, response.Debris_id);
		}
		RequestFactory.SendSpecialEquipmentRequest(3, 0,0);
		OnBack();
	}
}
