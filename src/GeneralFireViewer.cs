/*
 * Fills a confirmation view from a PublicResponse's StringMap and IntMap, then sends the player's
 * button choice back under the same FunctionId and closes. Setting Response is what runs the fill,
 * so labelInfo and buttonFunctions must already be wired when it is set.
 */
using System;
using UnityEngine;
using com.think.messages;

/// <summary>
/// Scene.
/// Desc: 武将解雇
/// Date: 2013.05.08
/// Version: 1.0
/// </summary>

public class GeneralFireViewer : SceneViewer{

    //需要更新的textures
    public UILabel[] labelInfo;
    public UITexture textureIcon;
    public UIButtonEventScript[] buttonFunctions;
	
    private com.think.messages.PublicResponse response;  

    public com.think.messages.PublicResponse Response{
        set{
            response=value;
            Init(response);
        }
    }
    /// <summary>
    /// Reads percent1, percent2 and needGold2 with the indexer, so a response missing any of them
    /// throws. needGold1 is optional.
    /// </summary>
    private void Init(com.think.messages.PublicResponse response){
        labelInfo[1].text=response.StringMap["name"];
        labelInfo[2].text=response.StringMap["desc"];
		
        var des1="武将拥有专属武器，解雇后将返还一定比例的材料(普通熔炼材料返还&%,完美熔炼材料返还#%)";
        labelInfo[3].text=(Utils.replace(des1,new string[]{"&","#"},new string[]{response.IntMap["percent1"]+"",response.IntMap["percent2"]+""}));

        var tt="普通熔炼";
        int gold;
        // A missing or zero needGold1 makes the first button read as free. Otherwise it shows the
        // cost, e.g. 50 gives "普通熔炼(50元宝)".
        if(response.IntMap.TryGetValue("needGold1", out gold) && (gold!=0))
        {
            tt+="("+gold+"元宝)";
        }
        else
        {
            tt+="免费";
        }
        buttonFunctions[0].labelButtonName.text = tt;

        var tt2="完美熔炼(&)元宝";
        buttonFunctions[1].labelButtonName.text = Utils.replace(tt2,"&",response.IntMap["needGold2"]+"");
        
    }  
    private void OnItemOp(int keyEvent){
        // Sends keyEvent minus one after "type,", e.g. keyEvent 2 sends "type,1". It then leaves
        // the view whatever the reply is.
        RequestFactory.SendPublicRequest(response.FunctionId,"type,"+(keyEvent-1),null);
        this.OnBack();
    }
}
