/*
 * Result popup that shows a value in one of two labels plus a moving copy, spawns an effect at
 * that copy's position after 2 seconds and closes itself through OnBack after destoryTime.
 */
using UnityEngine;


public class KaiGuangChengGongViewer :SceneViewer
{
	public UILabel labelText;
	
	public UILabel labelText2;
	
	public UILabel labelTextMove;
	
	public GameObject prefabEffect;
	
	public float destoryTime=2.2f;
	
	void Start()
	{
		Invoke ("PlayEffectAniamtion", 2.0f);
		// destoryTime is read here, so changes made after Start have no effect.
		Invoke ("DestroyByTime", destoryTime);
	}
	
	public void SetValue(int m_value)
	{
		if (labelText!=null)
		{
			labelText.text=m_value.ToString();
		}
		
		if (labelTextMove!=null)
		{
			labelTextMove.text=m_value.ToString();
		}
	}
	
	public void SetValue2(int m_value)
	{
		if (labelText2!=null)
		{
			labelText2.text=m_value.ToString();
		}
		
		if (labelTextMove!=null)
		{
			labelTextMove.text=m_value.ToString();
		}
	}
	
	void PlayEffectAniamtion()
	{
		if (prefabEffect!=null && labelTextMove!=null)
		{
			Utils.getInst(gameObject,prefabEffect,labelTextMove.transform.localPosition);
		}
	}	
	
	void DestroyByTime()
	{
		OnBack();
	}
}
