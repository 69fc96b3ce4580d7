/*
 * One fight-log row that keeps its fight id so a click can request that fight.
 */
using UnityEngine;

public class ResourceFightLogItem : MonoBehaviour
{
	public UILabel labelLog;
	private int fightId;
	
	public void SetFightLog(string sLog, int fightId)
	{
		this.labelLog.text = sLog;
		this.fightId = fightId;
		
		// Shows the row, since OnClose hides rows between fills.
		Utils.SetActive(this.gameObject, true);
	}
	
	void OnFight ()
	{
		RequestFactory.sendInquiresFightRequest(fightId, 0);
	}
}
