/*
 * Shows one answer choice: the Response setter fills the text and icon, and OnSelection sends the
 * chosen answer for QuestionId and closes the viewer with id 60621.
 */
using com.think.messages;
using UnityEngine;

public class AnswerItem : MonoBehaviour
{
	public UILabel labelDesc;
	public UILabel labelAward;
	public UISprite spriteIcon;
	public UISprite spriteSplit;
	private Answer response;
	private bool isLast;

	public AnswerItem() {
	}
	
	public bool IsLast {
		set{this.isLast = value;}
	}
	
	public int QuestionId {get;set;}
	
	public FightResultOperationScript ParentViewer {get;set;}
	
	void Awake() {
		Utils.SetActive(this.gameObject, true);
	}
	
	/// <summary>
	/// IsLast is only read here, so it must be set before Response for the split sprite to show.
	/// </summary>
	public Answer Response {set{
			response = value;
			this.labelDesc.text = response.Answer_content;
			Utils.SetActive(this.labelAward.gameObject, false);
			this.spriteIcon.spriteName = System.Convert.ToString(response.Answer_icon);
			if (isLast) {
				Utils.SetActive(this.spriteSplit.gameObject, true);
			}
		}}
		
		private void OnSelection() {
			RequestFactory.sendQuestionRequest(1, QuestionId, response.Answer_id);
			SceneManager.Instance.getSceneViewer(60621).OnBack();
		}
	}
