/*
 * Shows queued help tips one at a time in a label that rises, holds and rises again, and chains to
 * the next tip when an animation ends. listTips is static, so every instance shares one queue;
 * tips start only while the top scene is ConquerMap or SCENE_50104.
 */
using System.Collections.Generic;
using UnityEngine;


public class HelpMMScript : ComponentViewer
{
	public GameObject objTips;
	public UILabel[] labelTips;

	public static List<string> listTips = new List<string>();

	private int count = 0;
	private bool isStartTips = true;
	
	private int moveCount = -1;

	private Vector3 saveLv2;
	void Start()
	{
		saveLv2=labelTips[1].gameObject.transform.localPosition;
		OnReset_();
	}

	public void AddHelpTips(string tips)
	{
	}

	private void showMessage()
	{
		isStartTips = false;
		Utils.SetActive(objTips, true);
		labelTips[0].text = listTips[0];
		listTips.RemoveAt(0);
		
		if(count ==0){
			count =1;
			moveCount=0;
			InvokeRepeating("OnMoveByY", 0.3f, 0.1f);
		}
		else{
			moveCount=0;
			InvokeRepeating("OnMoveByY", 0.3f, 0.1f);
		}
	}

	private void StartTips()
	{
		if (isStartTips)
		{
			// isStartTips blocks a second start while a tip is scheduled or moving.
			if(listTips.Count>0 && (SceneManager.Instance.getTopViewer().SceneId == SceneID.ConquerMap || SceneManager.Instance.getTopViewer().SceneId == SceneID.SCENE_50104))
			{
				isStartTips = false;
				Invoke("showMessage",0.1f);
			}
			else if(moveCount ==-1)
			{
				Utils.SetActive(objTips, false);
				isStartTips = true;
			}
		}
	}

	private void CloseTips()
	{
		Utils.SetActive(objTips, false);
	}

	public void OnReset_()
	{

	}

	private void OnMoveByY()
	{
		// Thirty ticks 0.1 s apart: ticks 0-3 and 26-29 each lift the label 9 units, 72 in all,
		// then the label is put back at the stored position and the next tip is tried.
		if(moveCount<30){
			if(moveCount<4 || moveCount>25){
				Vector3 vcPosBg = labelTips[0].transform.localPosition;
				vcPosBg.y += 9;
				labelTips[0].transform.localPosition = vcPosBg;
			}
			moveCount++;
		}
		else{
			moveCount=-1;
			isStartTips=true;//MM提示环暂时设为true进入
			labelTips[0].gameObject.transform.localPosition=saveLv2;
			CancelInvoke("OnMoveByY");
			StartTips();
		}

	}
	private void OnHelpMM()
	{
		SceneManager.Instance.loadScene(60074);
	}
}
