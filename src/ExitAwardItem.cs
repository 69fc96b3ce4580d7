/*
 * Displays one exit reward with a checkbox; each checkbox change goes through OnActivate to the
 * parent ExitViewScript, which keeps or rejects the choice and plays the highlight via
 * SetSelectionState.
 */
using com.think.messages;
using UnityEngine;

public class ExitAwardItem : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelNum;
	public UISprite spriteIcon;
	public UICheckbox checkbox;
	public TweenAlpha tweenSelection;
	public TweenScale tweenSelectionS;
	public ExitViewScript MParnt;
	
	private MorrowAwardResponse response;
	
	public MorrowAwardResponse Response
	{
		get
		{
			return response;
		}
		set
		{
			response = value;
			// Type 0 uses the resource's own name and shows the icon only if Icon is nonzero;
			// other types read the Param tables at Type - 1 (Type 2 reads entry 1) and drop the
			// name's last character.
			Utils.SetActive(spriteIcon.gameObject, response.Resource.Type == 0? response.Resource.Icon != 0: true);
			if (response.Resource.Type == 0) {
				labelName.text = response.Resource.Resource;
				spriteIcon.spriteName = System.Convert.ToString(response.Resource.Icon);
			} else {
				labelName.text = Param.SOURCE_NAME[response.Resource.Type - 1].Substring(0, Param.SOURCE_NAME[response.Resource.Type - 1].Length - 1);
				spriteIcon.spriteName = Param.SOURCE_ICON[response.Resource.Type - 1];
			}
			labelNum.text = "+" + response.Resource.Num;
			checkbox.isChecked = response.IsChecked;
		}
	}
	
	public void SetSelectionState(bool isActivate)
	{
		tweenSelection.Play(isActivate);
		tweenSelectionS.Play(isActivate);	
	}
	
	// Called when the state of the checkbox changes.
	void OnActivate(bool isActivate) {
		MParnt.SelectionAward(this, isActivate);
	}
}
