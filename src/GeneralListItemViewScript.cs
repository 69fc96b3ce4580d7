/*
 * Provides one draggable general tile that shows name, level, icon, star row, formation flag and
 * specialty for a GeneralResponse. It also acts as a drop target for other tiles, package items
 * and star items. Setting Response runs Init, which reads the display flags as they stand at that
 * moment, so flag setters are order-sensitive relative to Response. Selection reaches
 * EventReceiver by SendMessage of FunctionName, and a tile dropped onto another tile sends
 * ReplaceGeneral. The tile registers with RobotScript on enable, unregisters on destroy, and
 * releases its icon sprite when the icon changes or the tile is destroyed.
 */
using System;
using UnityEngine;
using com.think.messages;
using com.think.data.prefab;
using robot;

public class GeneralListItemViewScript : DraggableItem,IDroppable,robot.IRobotUpdater
{
    public UILabel labelName;
    public UILabel labelLv;
    public UISprite spriteIcon;
    public UISprite spriteFlag;
    public UISprite[] spriteGeneralStar;
    public UISlicedSprite spriteBackground;
    public UISprite spriteNameBackground;
    public UILabel labelSpecialty;
	
    /// <summary>
    /// Sprite names picked by SetFlag's flagIndex. Indexes 0 and 1 share a name, and only 0 through
    /// 5 are valid.
    /// </summary>
    private string[] XS_SPRITE_NAME = { "10162", "10162", "10163", "10164", "10165", "10166" };
    /// <summary>
    /// When true, Init redraws the tile as an empty slot, and OnActivate sends FunctionName with no
    /// argument.
    /// </summary>
    private bool isBag; // 是否为背包
    /// <summary>
    /// Controls whether OnEnable registers this tile for robot updates.
    /// </summary>
    private bool isActivateGeneralRoot = true;
    private bool isActivateName = true;
    private bool isInBuZhenScene = false;
    private bool isActivateSpecialty = true;
    private GeneralResponse response;
    private bool isActivateLv;
    private string iconName;
    private bool showSpecialty;

    public GeneralsListScript generalList
    {
        get;
        set;
    }
	
    public bool IsBag
    {
        set
        {
            isBag = value;
        }
    }
    /// <summary>
    /// changeFlagSprite reads response.Cell and spriteFlag, so this must be set only after Response
    /// and on a tile that has a flag sprite.
    /// </summary>
    public bool IsInBuZhenScene
    {
        set
        {
            isInBuZhenScene = value;
            changeFlagSprite();
        }
    }

    public GameObject EventReceiver { get; set; }
    public string FunctionName { get; set; }
    public bool IsActivateLv
    {
        set
        {
            isActivateLv = value;
            // The level label shows only when the flag is on and a response exists, e.g. Level 12
            // displays "12级".
            Utils.SetActive(labelLv.gameObject, isActivateLv && response != null);
            if (isActivateLv && response != null)
            {
                labelLv.text = response.Level + "级";
            }
        }
    }
    public bool IsActivateGeneralRoot
    {
        set
        {
            isActivateGeneralRoot = value;
            // Turning the root off unregisters this tile at once. Turning it back on registers
            // again only at the next OnEnable.
            if (!isActivateGeneralRoot)
            {
                RobotScript.instance.unregist(this);
            }
        }
    }
    public bool IsActivateName
    {
        set
        {
            isActivateName = value;
            bool isActivate = isActivateName && response != null;
            Utils.SetActive(labelName.gameObject, isActivate);
            Utils.SetActive(spriteNameBackground.gameObject, isActivate);

            if (isActivateName && response != null)
            {
                labelName.text = response.Name;
                labelName.color = Color_.GetTraitColor(response.General_type);
            }
        }
    }
    public bool IsActivateSpecialty
    {
        set
        {
            isActivateSpecialty = value;
            // Turning specialty off hides the specialty's parent object. Turning it on does not
            // show it here; ShowSpecialty or Init decides that.
            if (!isActivateSpecialty)
            {
                Utils.SetActive(labelSpecialty.transform.parent.gameObject, false);
            }
        }
    }

	/// <summary>
	/// 设置名称-用于精神传递
	/// </summary>
	/// <value>The name.</value>
	public string Name{
		get{
			return labelName.text;
		}
		set{		
			labelName.text = value;	
		}
	}
    public string IconName
    {
        set
        {
            // The old icon is released only when a different name arrives. The first assignment
            // has a null iconName, so nothing is released.
            if (iconName != null && !iconName.Equals(value))
            {
                Utils.DelGeneralSpriteIcon(iconName);
            }
            iconName = value;
            Utils.ChangeGeneralSpriteIcon(spriteIcon, iconName);
        }
    }
    public GeneralResponse Response
    {
        get
        {
            return response;
        }
        set
        {
            response = value;
            Init();
        }
    }
    public bool ShowSpecialty
    {
        set
        {
            showSpecialty = value;
            // A Cell from 0 to 8 counts as placed in the formation. Other values, such as 255, do
            // not.
            bool isBuZhen = response != null && response.Cell >= 0 && response.Cell < 9;
            if (!showSpecialty || !isBuZhen)
            {
                if (response != null && response.Specialty.Length > 0 && labelSpecialty != null)
                {
                    // "false || isActivateSpecialty" equals isActivateSpecialty. When specialty
                    // display is off or the general is unplaced, a non-empty specialty follows
                    // that flag.
                    Utils.SetActive(labelSpecialty.transform.parent.gameObject, false || isActivateSpecialty);
                }
            }
            else if (labelSpecialty != null)
            {
                // For a placed general with specialty display on, the specialty is hidden and the
                // flag below is shown instead.
                Utils.SetActive(labelSpecialty.transform.parent.gameObject, false);
            }
            if (isBuZhen && spriteFlag != null)
            {
                Utils.SetActive(spriteFlag.gameObject, showSpecialty);
            }
        }
    }
    private void Init()
    {
        if (response != null)
        {
            Name = response.Name;
            Utils.SetActive(labelName.gameObject, isActivateName);
            labelName.color = Color_.GetTraitColor(response.General_type);

            IconName = Convert.ToString(response.Icon);
            print("response="+response);
            // The object name ends with the cell, or with "a" when Cell is 255, e.g. Cell 3 gives
            // GeneralListItem-3.
            gameObject.name = "GeneralListItem-" + (response.Cell == 255 ? "a" : "" + response.Cell);
            if (isActivateLv && labelLv != null)
            {
                labelLv.text = response.Level + "级";
            }

            bool isBuZhen = response.Cell >= 0 && response.Cell < 9;
            if (spriteFlag != null)
            {
                changeFlagSprite();
                Utils.SetActive(spriteFlag.gameObject, isBuZhen && showSpecialty);
            }

            if (labelSpecialty != null)
            {
                if (response.Specialty.Length > 0)
                {
                    // The specialty and the formation flag are shown as alternatives: the
                    // specialty shows unless the flag is shown for a placed general.
                    Utils.SetActive(labelSpecialty.transform.parent.gameObject, !showSpecialty || !isBuZhen);
                    labelSpecialty.text = response.Specialty;
                }
                else
                {
                    Utils.SetActive(labelSpecialty.transform.parent.gameObject, false);
                }
            }
            if (spriteGeneralStar != null)
            {
                for (int i = 0, j = spriteGeneralStar.Length; i < j; i++)
                {
                    Utils.SetActive(spriteGeneralStar[i].gameObject, i < response.Star_lvl);
                }
                if (response.Star_lvl > 0)
                {
                    Vector3 v = spriteGeneralStar[0].transform.parent.localPosition;
                    // Centres the star row with integer math. 3 stars give 45 - 2*28/2 = 17; 4
                    // stars give 45 - 84/2 = 3; 1 star stays at 45.
                    v.x = 45 - (response.Star_lvl - 1) * 28 / 2;
                    spriteGeneralStar[0].transform.parent.localPosition = v;
                }
            }
        }
        // A child named GeneralStar must exist, or Find returns null here.
        gameObject.transform.Find("GeneralStar").gameObject.SetActive(true);
        // Bag mode runs after the normal fill, even with a null response. It shows a fixed icon
        // and the label 未穿戴, hides level, flag and stars, and renames the object
        // GeneralListItem-zzz.
        if (isBag)
        {
            IconName = "11601";
            if (spriteFlag != null)
            {
                Utils.SetActive(spriteFlag.gameObject, false);
            }
            Utils.SetActive(labelName.gameObject, true);
            labelName.text = "未穿戴";
            Utils.SetActive(labelLv.gameObject, false);
            gameObject.name = "GeneralListItem-zzz";
            gameObject.transform.Find("GeneralStar").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// In the formation scene, the flag shows only when the general is placed and specialty display
    /// is on. Elsewhere, placed generals get the fixed sprite 10015 and unplaced ones hide the
    /// flag. Needs both response and spriteFlag.
    /// </summary>
    private void changeFlagSprite()
    {
        bool isBuZhen = response.Cell >= 0 && response.Cell < 9;
        if (isInBuZhenScene)
        {
            Utils.SetActive(spriteFlag.gameObject, showSpecialty && isBuZhen);
        }
        else if (isBuZhen)
        {
            Utils.SetActive(spriteFlag.gameObject, true);
            spriteFlag.spriteName = "10015";
        }
        else
        {
            Utils.SetActive(spriteFlag.gameObject, false);
        }

    }
    /// <summary>
    /// Flag visibility follows showSpecialty. The sprite is swapped and resized only for placed
    /// generals.
    /// </summary>
    public void SetFlag(int flagIndex)
    {
        Utils.SetActive(spriteFlag.gameObject, showSpecialty);
        if (response.Cell >= 0 && response.Cell < 9)
        {
            spriteFlag.spriteName = XS_SPRITE_NAME[flagIndex];
            spriteFlag.MakePixelPerfect();
        }
    }
    /// <summary>
    /// Only checking, not unchecking, notifies the receiver. A normal tile stores its General_id in
    /// GameCache.upgradeGeneralId and passes its Response. A bag tile sets the id to 0 and sends no
    /// argument.
    /// </summary>
    void OnActivate(bool isCheck)
    {
        if (isCheck && EventReceiver != null)
        {
            if (!isBag)
            {
                GameCache.upgradeGeneralId = response.General_id;
                EventReceiver.SendMessage(FunctionName, Response, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                GameCache.upgradeGeneralId = 0;
                EventReceiver.SendMessage(FunctionName, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    private string getIconPath(string name)
    {
        return "Look/" + name;
    }
    /// <summary>
    /// Reads the collider under the pointer to find a tile or matrix cell and calls Back according
    /// to the condition below. Afterward, a tile that belongs to a list is reparented under that
    /// list's grid, and the grid is repositioned.
    /// </summary>
    protected override void Drop()
    {
        Collider collider = UICamera.lastHit.collider;
        GeneralListItemViewScript generalTarget = collider == null ? null : collider.GetComponent<GeneralListItemViewScript>();
        MatrixItemViewScript matrixTarget = collider == null ? null : collider.GetComponent<MatrixItemViewScript>();

        if ((generalTarget == null && matrixTarget == null) || (generalTarget != null && generalTarget.name.Equals(collider.name)) || (matrixTarget != null && matrixTarget.name.Equals(collider.name)))
        {
            Back();
        }
        if (generalList != null)
        {
            base.gameObject.transform.parent = generalList.grid.transform;
            generalList.grid.Reposition();
        }
        
    }
    /// <summary>
    /// Handles three kinds of dropped object. Another tile sends ReplaceGeneral with {dropped tile,
    /// this}. A package item is worn onto this general, and this tile is checked on success. A star
    /// item checks this tile and sends a star bag request. The dropped item is returned to its
    /// place in the last two cases.
    /// </summary>
    public void OnDrop(GameObject go)
    {
        GeneralListItemViewScript target = go.GetComponent<GeneralListItemViewScript>();
        if (target != null)
        {
            if(EventReceiver == null && generalList != null)
            {
                // Without an explicit receiver, a tile that belongs to a list falls back to that
                // list's parent viewer.
                EventReceiver = generalList.ParentViewer.gameObject;
            }
            if (EventReceiver != null)
            {
                EventReceiver.SendMessage("ReplaceGeneral", new GeneralListItemViewScript[] { target, this }, SendMessageOptions.DontRequireReceiver);
            }

            if (generalList != null)
            {
                generalList.grid.Reposition();
            }
        }
        else
        {

            PackageItemDataViewScript packageItemTarget = go.GetComponent<PackageItemDataViewScript>();
            if (packageItemTarget != null)
            {
                if (packageItemTarget.CellViewer.wear(packageItemTarget.Response, this.response))
                {
                    // Checking this tile runs OnActivate, so the wearing general also becomes the
                    // selected one.
                    this.GetComponent<UICheckbox>().isChecked = true;
                }
                if (packageItemTarget != null)
                {
                    DraggableItem di = packageItemTarget.GetComponent<DraggableItem>();
                    if (di != null)
                    {
                        di.Back();
                    }
                }
            }
            else
            {
                GeneralStarItem stat = go.GetComponent<GeneralStarItem>();
                if (stat != null)
                {
                    this.GetComponent<UICheckbox>().isChecked = true;
                    RequestFactory.SendPlayerStarBagRequest(1, stat.Response.Star_id, stat.Response.Star_id, stat.Response.General_id, 0, 0, 0, false, false, 0);
                    stat.GetComponent<DraggableItem>().Back();
                }
            }
        }
    }

    private void OnEnable()
    {
        // Reapplies the stored icon on every enable.
        Utils.ChangeGeneralSpriteIcon(spriteIcon, iconName);
        if (isActivateGeneralRoot)
        {
            RobotScript.instance.regist(this, true);
        }
    }
    private void OnDisable()
    {
    }

    protected override void beginDrag()
    {
        base.beginDrag();
        // Reloads the icon when the sprite has lost its atlas.
        if (spriteIcon.atlas == null)
        {
            Utils.ChangeGeneralSpriteIcon(spriteIcon, iconName);
        }
    }
	
    public int getRobotGeneralId()
    {
        // Robot updates use 0 as the id when no general is set.
        if (response == null)
        {
            return 0;
        }
        return response.General_id;
    }

    public void UpdateGeneral(robot.RobotOperationType type, int generalId)
    {
        // Each robot event instantiates a new talk prefab under this tile and fills it with text
        // for that event and general.
        GameObject obj = Utils.getInst(gameObject, PrefabComponentManager.instance.GetPrefabComponent(Param.GENERAL_TALK));
        GeneralTalk eff = obj.GetComponent<GeneralTalk>();
        if (eff)
        {
            eff.TalkInfo = RobotScript.instance.GeneralTalkByEvent(type,generalId);
        }
    }
    private void OnDestroy()
    {
        // Releases the icon and unregisters here too, so tiles whose root was never turned off are
        // still removed from RobotScript.
        Utils.DelGeneralSpriteIcon(iconName);
        RobotScript.instance.unregist(this);
    }
}
