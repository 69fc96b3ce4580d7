/*
 * Lists the hero ranking: on start it sends a ranking request built with arguments 4, 0, 0, and
 * assigning response adds one prefab row per player to the grid.
 */
using UnityEngine;

public class ArenaHeroesScript : SceneViewer {

	public UIGrid grid;
	public GameObject herosInfoPrefabs; //强者武将(信息 预制体)

	public com.think.messages.HeroRankingResponse response { 
		set { Init(value); }
	}

	private void Init(com.think.messages.HeroRankingResponse response)
	{
		// Existing children are kept, so a second assignment appends rows rather than replacing
		// them.
		foreach (com.think.messages.PlayerInfoResponse p in response.PlayerList) {
			GameObject temp = Utils.getInst(grid.gameObject, herosInfoPrefabs,grid.transform);
            temp.GetComponentInChildren<HeroesInfoScript>().Response = p;
		}

        grid.repositionNow = true;
	}

	protected override void _OnStart ()
	{
		base._OnStart ();
		com.think.io.RequestWrapper temp;
		RequestFactory.GetRankingRequest(out temp,4,0,0);
		com.think.io.QueueCache.instance.sendRequest(temp,true);
	}





}
