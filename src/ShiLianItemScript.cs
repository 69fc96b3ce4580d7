/*
 * Fills in one trial row. SetShiLianInfo writes the name and the two bonus labels, each left empty
 * when its bonus is 0 or less, and colours the current row yellow. It then stores the type, the
 * parent and the current flag. The animation child is rebuilt only when the type changes or equals
 * 9999, and 9999 leaves no animation.
 */
using UnityEngine;

using com.think.data.cache;
using com.think.exception;

public class ShiLianItemScript : MonoBehaviour {

	public UILabel labelName;

	public UILabel labelAddHp;

	public UILabel labelAddHp1;

	public int ShiLianType{
		get;
		set;
	}
	public int GeneralId{
		get;
		set;
	}

	public ShiLianViewScript MParne{
		get;
		set;
	}

	public bool IsCurrent{
		get;
		set;
	}

	GameObject objAni;
	public void SetShiLianInfo(string name,int addHp,int _shilianType,bool isCurrent,ShiLianViewScript mp,int addHp1=0){
		labelName.text = name;
		labelName.color = labelAddHp.color = (isCurrent?Color.yellow:Color.white);
		labelAddHp.text = addHp > 0 ? ("兵力+"+ addHp):string.Empty;
		labelAddHp1.text = addHp1>0? ("战法攻击+"+addHp1):string.Empty;
		if(ShiLianType != _shilianType || _shilianType == 9999){
			if(objAni != null){
				DestroyImmediate(objAni);
				objAni = null;
			}
			ShiLianType = _shilianType;
			// The animation prefab is chosen by type modulo 5, so type 7 loads SHiLIAN_ITEM_ANI +
			// 2.
			if(_shilianType != 9999)
				objAni = Utils.getInst(gameObject,com.think.data.prefab.PrefabComponentManager.instance.GetPrefabComponent(Param.SHiLIAN_ITEM_ANI + ShiLianType % 5));
		}
		ShiLianType = _shilianType;
		MParne = mp;
		IsCurrent = isCurrent;
	}
}
