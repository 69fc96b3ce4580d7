/*
 * Makes one announcement tab button whose type sets both its click key and its sprites. The
 * current tab is hidden and cannot be clicked.
 */
using UnityEngine;

public class AnnouncementButtonItem : MonoBehaviour {
	
	public UISprite spriteBackground;
	public UISprite spriteForce;
	
	private UIButtonEventScript btnEvent;
	private AnnouncementViewer2.AnnouncementType mAnnType;
	public AnnouncementViewer2.AnnouncementType AnnType
	{
		get{
			return mAnnType;
		}
	}
	
	private float darker = .5f;
	
	
	void Awake ()
	{
		btnEvent = GetComponent<UIButtonEventScript>();
	}
	
	/// <summary>
	/// 设置管理类型
	/// </summary>
	/// <param name="announceType">Announce type.</param>
	public void setAnnouncementType(AnnouncementViewer2.AnnouncementType announceType)
	{
		mAnnType = announceType;
		// The enum value is used as the 1-based key and, minus one, as the index into the sprite
		// name arrays. Type 1 uses index 0.
		byte keyType = (byte)announceType;
		
		if(btnEvent != null)
			btnEvent.keyEvent = keyType;
		
		
		// 设置背景图标
		spriteBackground.spriteName = AnnouncementViewer2.SPRITES_BACKGROUND_SMALL[keyType-1];
		if(spriteForce != null)
			spriteForce.spriteName = AnnouncementViewer2.SPRITES_NAME[keyType-1];
	}
	
	public void setCurrent(bool isCurrent)
	{
		// The current tab becomes fully transparent and stops taking clicks; every other tab is
		// visible and enabled.
		if(isCurrent)
		{
			spriteBackground.alpha = 0;
			
			if(spriteForce != null)
				spriteForce.alpha = 0;
			
			if(btnEvent != null)
				btnEvent.setEnable(false);
		}
		else
		{
			spriteBackground.alpha = 1;
			
			if(spriteForce != null)
				spriteForce.alpha = 1;
			
			if(btnEvent != null)
				btnEvent.setEnable(true);
		}
	}
	
	public void setLockState(bool isLock)
	{
		if(btnEvent != null)
				btnEvent.setEnable(!isLock);
	}
}
