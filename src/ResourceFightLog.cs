/*
 * Fight-log panel. Opening it requests the logs, and the resulting response fills a pool of log
 * rows, cloning the first row whenever more rows are needed.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.messages;

public class ResourceFightLog : MonoBehaviour
{
	public UIGrid gridFightLog;
	
	public List<ResourceFightLogItem> fightLogs;
	
	private bool isOpen;
	
	public bool IsOpen{
		get{return isOpen;}
		set{
			// Only a change of state acts, so setting IsOpen to true again while open sends no
			// second request.
			if(isOpen != value)
			{
				isOpen = value;
				
				Utils.SetActive(this.gameObject, isOpen);
				
				if(isOpen)
				{
					RequestFactory.SendMiningRequest(3, 0, 0);
				}
			}			
		}
	}
	
	// 关闭
	private void OnClose()
	{
		// Writes the field directly, so closing sends no request, and the existing rows are hidden
		// before the next fill.
		isOpen = false;
		
		Utils.SetActive(this.gameObject, false);
		
		for(int i = 0, length = fightLogs.Count; i < length; i ++)
		{
			Utils.SetActive(fightLogs[i].gameObject, false);
		}
		
	}
	
	public MiningLogsResponse Response
    {
		
		
        set
        {			
			MiningLogsResponse response = value;
			
			for(int i = 0, length = response.Logs.Count; i < length; i ++)
			{
				GetFightLog(response.Logs[i], i);
			}
			
			// Asks the grid to lay out again after rows were shown or added.
			gridFightLog.repositionNow = true;
			
        }
    }
	
	private void GetFightLog(MiningFightLogResponse response, int index)
	{
		string sLog = null;
		// 侵略
		if(response.At_type == (byte)MiningFightType.ATTACKER)
		{
			if(response.IsSuccess == (byte)MiningFightResultType.FAILURE)
			{
				sLog = Utils.replace(fightAttackLostLog, fKey, response.Target_name);
			}
			else
			{
				sLog = Utils.replace(fightAttackWinLog, fKey, response.Target_name);
			}
		}
		else
		{
			// For a defender, a successful attack means the player lost the mine, so SUCCESS
			// selects the defender-lost text.
			if(response.IsSuccess == (byte)MiningFightResultType.SUCCESS)
			{
				sLog = Utils.replace(fightDefLostLog, fKey, response.Target_name);
			}
			else
			{
				sLog = Utils.replace(fightDefWinLog, fKey, response.Target_name);
			}
		}
		
		// Existing rows are reused by index; a row is cloned from fightLogs[0] only when there are
		// more logs than rows, so the list needs at least one row.
		if(index < fightLogs.Count)
		{
			fightLogs[index].SetFightLog(sLog, response.Fight_id);
		}
		else
		{
		
			ResourceFightLogItem rfi = Utils.getInst(gridFightLog.gameObject, fightLogs[0].gameObject).GetComponent<ResourceFightLogItem>();
			rfi.SetFightLog(sLog, response.Fight_id);
			fightLogs.Add(rfi);

		}
	}
	
	private string fightAttackLostLog = "您 占领&矿点   [ff0000]失败[-][-]。";
	private string fightAttackWinLog = "您 占领&矿点   [00ff00]成功，您 获得了矿点[-]。";
	private string fightDefLostLog = "&占领  您  的矿点  对方占领[ff0000]失败[-]。";
	private string fightDefWinLog = "&占领  您  的矿点  对方占领[00ff00]成功[-]，\r\n您 失去了矿点。";
	/// <summary>
	/// Placeholder in each template that Utils.replace swaps for the target name.
	/// </summary>
	private string fKey = "&";
	
	
}
