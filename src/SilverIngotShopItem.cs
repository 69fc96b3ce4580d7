/*
 * One shop entry: setting Response fills price, currency name, icon, count and badges, and wires
 * the buy button to send request 2 with the entry Id.
 */
using UnityEngine;
using com.think.data.MixedRule;
using com.think.messages;

public class SilverIngotShopItem : MonoBehaviour {

	public UITexture mTexIcon;
	public UITexture mTexFrag;
	public UILabel MLblName;
	public UILabel mLblPrice;
	public UILabel mLblNum;
	public UILabel mLblPriceType;
	public GameObject mObjDiscount;
	public GameObject mBtnBuy;
	[HideInInspector]
	public int _Pos;
	private PrivateStoreResponse response;

	public PrivateStoreResponse Response{
		get{return response;}
		set{
			response = value;
			Init();
		}
	}

	private void Init(){
		mLblPriceType.text = response.Exchangetype == 2 ? "银锭" : "元宝";
		mTexIcon.material = Utils.GetMaterial("UI/" + response.Icon);
		MLblName.text = response.Name;
		mLblPrice.text = response.Exchangeprice.ToString();
		mLblNum.text = response.Num.ToString();
		// The fragment overlay shows when Godsicon is 0; the discount badge when Exchangediscount
		// is nonzero.
		mTexFrag.gameObject.SetActive(response.Godsicon == 0);
		mObjDiscount.SetActive(response.Exchangediscount != 0);
		// Assigning onClick replaces any earlier handler, so repeated Init calls do not stack
		// clicks.
		UIEventListener.Get(mBtnBuy).onClick = OnClickToBuy;
		// Transaction 1 disables the button and marks it as exchanged.
		if(response.Transaction == 1){
			mBtnBuy.collider.enabled = false;
			mBtnBuy.GetComponentInChildren<UILabel>().text = "已兑换";
			mBtnBuy.GetComponentInChildren<UISprite>().spriteName = "10092";
		}
	}

	private void OnClickToBuy(GameObject go){
		RequestFactory.SendSyceeStoreRequest(2, response.Id);
	}

}
