/*
 * Shows one recruitable general as a row in the recruit list. Assigning Response fills in the
 * name, the trait colour, the icon, the star widget and the specialty sprite, and copies the
 * general id into mId. The owning list sets the recruit button state and the "already recruited"
 * badge afterwards, through the write-only IsCanRecruit and IsHasRecruit setters. The private
 * OnRecruit and OnGeneralAttribute handlers act on the same stored response: one sends a recruit
 * request and the other opens the attribute scene.
 */
using UnityEngine;
using System;
using com.think.messages;
using com.think.data.cache.general;
using com.think.data.prefab;
using com.think.types;

public class RecruitItemViewScript : MonoBehaviour {

	public UISprite spriteIcon;

	public UILabel labelName;

	public UILabel labelLevel;

	public UIButtonEventScript ubeRecruit;

	public Transform transGeneralStar;

	public UISprite spriteHasRecruit;

	public UISprite spriteGeneralFightType;


	public RecruitViewScript viewer{
		get;
		set;
	}

	public int mId;
	private bool mIsCanRecruit;

	private void Awake(){
		// Awake hides the level label and the recruited badge, so the badge stays hidden until
		// IsHasRecruit is set to true.
		Utils.SetActive(labelLevel.gameObject,false);

		Utils.SetActive (spriteHasRecruit.gameObject, false);

	}

	public bool IsCanRecruit{
		set{
			ubeRecruit.setState(mIsCanRecruit = value);
		}
	}

	private GeneralResponse response;
	public GeneralResponse Response{
		get{ return response; }
		set{
			response = value;
			Init ();
		}
	}

	/// <summary>
	/// Init reads response with no null check, so Response must be given a non-null value.
	/// </summary>
	private void Init(){

		labelName.text = response.Name;
		labelName.color = Color_.GetTraitColor (response.General_type);

		Utils.ChangeGeneralSpriteIcon (spriteIcon,Convert.ToString(response.Icon));
		// The star widget is created only for a positive star level, so a general with a star
		// level of 0 shows no stars.
		if (response.Star_lvl > 0) {
			GameObject go = Utils.getInst(transGeneralStar.gameObject, PrefabComponentManager.instance.GetPrefabComponent (8106));
			GeneralStar gs = go.GetComponent<GeneralStar>();
			
			if (gs != null)
				gs.Star = response.Star_lvl;
		}
		
		// The sprite name is 10215 plus Specialty_type, so a Specialty_type of 2 gives "10217".
		spriteGeneralFightType.spriteName = Convert.ToString(10215 + response.Specialty_type);
		mId=response.General_id;
	}

	public bool IsHasRecruit{
		set{
			if (spriteHasRecruit != null)
				Utils.SetActive(spriteHasRecruit.gameObject, value);
		}
	}
	private string recruitTip="君主等级不够，无法招募!";

	private void OnDestroy(){
		// The null check covers a row that is destroyed before Response was ever assigned.
		if (response != null)
			Utils.DelGeneralSpriteIcon (string.Empty + response.Icon);

		Utils.DelGeneralSpriteIcon ("11602");
	}

	private void OnRecruit(){
		RequestFactory.SendPlayerRecruitGeneralRequest (6,response.General_id,255);
	}

	private void OnGeneralAttribute(){
		GeneralAttributeViewScript viewer = SceneManager.Instance.loadScene<GeneralAttributeViewScript> (60039);
		if (viewer) {
			viewer.Response = response;
		}
	}
}
