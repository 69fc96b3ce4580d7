/*
 * Draggable soul-stone icon living either under an equip slot (SoulStoneEquipItem) or a package
 * cell (SoulStoneItemPackage); the parent's component decides what each action means. Init
 * registers the icon in the static SoulStoneItemDataBag.Actions and Items tables keyed by this
 * instance, and later steps look it up there to run Detail, Equip or UnEquip with the current
 * general's id and a slot Index. A click asks for details, which come back through ItemDetail;
 * dragging from package to slot equips, slot to package unequips, and refused drops put the icon
 * back where the drag began.
 */
using System;
using com.think.data.cache.item;
using com.think.manager.dialog;
using com.think.messages;
using UnityEngine;
using com.think.data.cache.player;

/// <summary>
/// 魂石格子。
/// </summary>
public class SoulStoneItem : DragDropItem
{
    /// <summary>
    /// 魂石图标。
    /// </summary>
    public UISprite Icon;

    /// <summary>
    /// 魂石数量。
    /// </summary>
    public UILabel Number;

    /// <summary>
    /// 品质色。
    /// </summary>
    public UISprite Background;

    /// <summary>
    /// Enlargement applied while the icon is held down.
    /// </summary>
    readonly Vector3 _scale = new Vector3(1.5f, 1.5f, 1f);

    /// <summary>
    /// 初始化魂石信息。
    /// </summary>
    /// <param name="soulStoneItemDataBag">魂石管理类。</param>
    /// <param name="parent">魂石所在容器。</param>
    public void Init(SoulStoneItemDataBag soulStoneItemDataBag, Transform parent)
    {
        Icon.spriteName = soulStoneItemDataBag.LivingStoneDetail.Icon_id.ToString();
        Icon.depth = 2;
        Icon.MakePixelPerfect();

        // The count label is hidden for an amount of 0 or less, but its text is still set.
        Number.gameObject.SetActive(soulStoneItemDataBag.Amount > 0);
        Number.text = soulStoneItemDataBag.Amount.ToString();

        // Colors is indexed by Kind - 1, so Kind must be at least 1 and within the table.
        Background.color = SoulStoneMergeItem.Colors[soulStoneItemDataBag.LivingStoneDetail.Kind - 1];

        transform.parent = parent;
        transform.localScale = Vector3.one;
        // Vector3.back rests the icon at z -1 inside its parent, the same position the drops
        // restore.
        transform.localPosition = Vector3.back;

        // Registration uses this instance as key; the other methods index Actions and Items with
        // it, so they rely on Init having run.
        SoulStoneItemDataBag.Actions.Add(this, soulStoneItemDataBag.SoulStoneItemOperateFunction);
        SoulStoneItemDataBag.Items.Add(this, soulStoneItemDataBag);

        soulStoneItemDataBag.LivingStoneDetail.Detail = ItemDetail;

        UIPanel panel = GetComponent<UIPanel>();
        if (panel)
        {
            Destroy(panel);
        }
    }

    /// <summary>
    /// 魂石详细信息。
    /// </summary>
    /// <param name="detail">魂石详细信息。</param>
    public void ItemDetail(SoulStoneItemDetailData detail)
    {
        // Both parent checks run separately: an icon under an equip slot opens the detail view
        // with UnEquip as its callback, one under a package cell with Eqiup.
        SoulStoneEquipItem equipItem = transform.parent.GetComponent<SoulStoneEquipItem>();
        if (equipItem)
        {
            SoulStoneDetailView view = SceneManager.Instance.loadScene<SoulStoneDetailView>(SceneType.SoulStoneDetail);
            if (view)
            {
                view.Show(SoulStoneItemOperate.Equip, detail, UnEquip);
            }
        }

        SoulStoneItemPackage package = transform.parent.GetComponent<SoulStoneItemPackage>();
        if (package)
        {
            SoulStoneDetailView view = SceneManager.Instance.loadScene<SoulStoneDetailView>(SceneType.SoulStoneDetail);
            if (view)
            {
                view.Show(SoulStoneItemOperate.UnEquip, detail, Eqiup);
            }
        }
    }

    /// <summary>
    /// Press hides the background, so a click restores it if no drop did.
    /// </summary>
    private void OnClick()
    {
        SoulStoneItemDataBag.Actions[this](SoulStoneItemOperate.Detail, null);

        if (!Background.gameObject.activeSelf)
        {
            Background.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 卸下魂石。
    /// </summary>
    public void UnEquip()
    {
        // Needs an equip slot above the icon and a package view with a selected general; the
        // unequip action carries the general id and that slot's Index, then the icon is destroyed
        // at once.
        SoulStoneEquipItem equipItem = GetComponentInParent<SoulStoneEquipItem>();
        SoulStonePackageViewScript script = SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneType.LivingStonePackage);
        if (script&&script.CurrentGeneral!=null&& equipItem)
        {
            SoulStoneItemDataBag.Actions[this](SoulStoneItemOperate.UnEquip, new TempData(new object[] { script.CurrentGeneral.General_id, equipItem.Index }));
            DestroyImmediate(gameObject, true);
        }
    }

    /// <summary>
    /// 武将界面上装备魂石。
    /// </summary>
    public void Eqiup()
    {
        SoulStonePackageViewScript script = SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneType.LivingStonePackage);
        if (script && script.CurrentGeneral != null)
        {
            // The free slot comes from the package view's GetSlot; without one a full-slots
            // warning is shown.
            SoulStoneEquipItem equipItem = script.GetSlot();
            if (equipItem)
            {
                SoulStoneItemDataBag.Actions[this](SoulStoneItemOperate.Equip, new TempData(new object[] { script.CurrentGeneral.General_id, equipItem.Index }));
                SoulStoneItemDataBag soulStoneItemDataBag = SoulStoneItemDataBag.Items[this];
                // The icon is destroyed only when the stone's kind passes CheckKind and the
                // player's level reaches NeedLevel; otherwise it stays in the package.
                if (script.CheckKind(soulStoneItemDataBag.LivingStoneDetail)
                    && PlayerManager.instance.PlayerLevel >= soulStoneItemDataBag.LivingStoneDetail.NeedLevel)
                {
                    DestroyImmediate(gameObject, true);
                }
            }
            else
            {
                DialogManager.instance.Warning = Prompt("当前武将魂石位已满，请先选择需替换的魂石卸下");
            }
        }
    }

    /// <summary>
    /// 设置脚本上面的UIDragPanelContents组件，是否可以滑动。
    /// </summary>
    /// <param name="isEnable">设置可以替换。</param>
    private void EnabledDraggablePanel(Boolean isEnable)
    {
        // Drag switches the scroll panel off and Drop switches it back on, so the list does not
        // scroll while an icon is carried.
        UIDragPanelContents dragPanel = GetComponent<UIDragPanelContents>();
        if (dragPanel && dragPanel.draggablePanel)
        {
            dragPanel.draggablePanel.enabled = isEnable;
        }
    }

    /// <summary>
    /// 拖动。
    /// </summary>
    /// <param name="delta">拖动偏移。</param>
    public override void Drag(Vector2 delta)
    {
        if (GetComponentInParent<SoulStoneEquipItem>())
        {
            base.Drag(delta);
        }
        else
        {
            // In the package, a mostly vertical drag (unit direction y of magnitude 0.7 or more,
            // about 44 degrees from horizontal) cancels the item drag and leaves the panel
            // scrolling; e.g. delta (1, 2) has y about 0.89.
            if (delta.normalized.y >= 0.7f || delta.normalized.y <= -0.7f)
            {
                mIsDragging = false;
                return;
            }

            EnabledDraggablePanel(false);

            base.Drag(delta);
        }
    }

    /// <summary>
    /// 按下。
    /// </summary>
    public override void Press()
    {
        // Drop undoes both of these changes.
        Background.gameObject.SetActive(false);
        transform.localScale = _scale;
    }
    /// <summary>
    /// 放下。
    /// </summary>
    public override void Drop()
    {
        Background.gameObject.SetActive(true);
        transform.localScale = Vector3.one;

        EnabledDraggablePanel(true);

        // mParent holds where the drag started; without it nothing is moved, though scale and
        // background are already restored.
        if (mParent == null || mTrans == null)
        {
            return;
        }

        // The container under the pointer selects the case; a collider without a DragDropContainer
        // falls through to the no-container branch.
        Collider col = UICamera.lastHit.collider;
        DragDropContainer parent = col != null ? col.gameObject.GetComponent<DragDropContainer>() : null;
        if (parent != null)
        {
            // Slot to slot is refused: the icon returns to its starting slot.
            if (parent.GetComponent<SoulStoneEquipItem>() && mParent.GetComponent<SoulStoneEquipItem>())
            {
                mTrans.parent = mParent;
                mParent = null;
                transform.localPosition = Vector3.back;
                NGUITools.MarkParentAsChanged(gameObject);
                return;
            }
            else
            {
                SoulStoneEquipItem srcEquipItem = mParent.GetComponent<SoulStoneEquipItem>();
                // Slot to package cell: the icon joins the cell, takes over the cell's scroll
                // panel, and an UnEquip is sent for the slot it left.
                if (srcEquipItem && parent.GetComponent<SoulStoneItemPackage>())
                {
                    mTrans.parent = parent.transform;

                    UIDragPanelContents dragContent = parent.GetComponent<UIDragPanelContents>();
                    if (dragContent && dragContent.draggablePanel)
                        GetComponent<UIDragPanelContents>().draggablePanel = dragContent.draggablePanel;

                    mParent = null;
                    transform.localPosition = Vector3.back;
                    NGUITools.MarkParentAsChanged(gameObject);

                    SoulStonePackageViewScript script = SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneType.LivingStonePackage);
                    if (script && script.CurrentGeneral != null)
                    {
                        SoulStoneItemDataBag.Actions[this](SoulStoneItemOperate.UnEquip, new TempData(new object[] { script.CurrentGeneral.General_id, srcEquipItem.Index }));
                    }
                    return;
                }
                else
                {
                    SoulStoneEquipItem equipItem = parent.GetComponent<SoulStoneEquipItem>();
                    if (equipItem)
                    {
                        SoulStonePackageViewScript script = SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneType.LivingStonePackage);
                        if (script && script.CurrentGeneral != null)
                        {
                            SoulStoneItemDataBag groundItem = SoulStoneItemDataBag.Items[this];
                            if (groundItem != null)
                            {
                                // Package to slot: equipping needs a kind CheckKind accepts and a
                                // player level at or above NeedLevel; e.g. a matching kind at
                                // level 20 against NeedLevel 30 shows the low-level warning and
                                // the icon goes back.
                                Boolean checkKind = script.CheckKind(groundItem.LivingStoneDetail);

                                if (checkKind && PlayerManager.instance.PlayerLevel >= groundItem.LivingStoneDetail.NeedLevel)
                                {
                                    SoulStoneItemDataBag.Actions[this](SoulStoneItemOperate.Equip, new TempData(new object[] { script.CurrentGeneral.General_id, equipItem.Index }));

                                    mTrans.parent = parent.transform;
                                    UIDragPanelContents dragContent = GetComponent<UIDragPanelContents>();
                                    if (dragContent)
                                    {
                                        // Equipped icons belong to no scroll panel.
                                        dragContent.draggablePanel = null;
                                    }
                                    mParent = null;
                                    transform.localPosition = Vector3.back;
                                    NGUITools.MarkParentAsChanged(gameObject);
                                }
                                else
                                {
                                    String message = checkKind ? "君主等级太低，无法装备该魂石" : "已有相同类型";
                                    DialogManager.instance.Warning = Prompt(message);

                                    mTrans.parent = mParent;
                                    mParent = null;
                                    transform.localPosition = Vector3.back;
                                    NGUITools.MarkParentAsChanged(gameObject);
                                }
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Any other container simply adopts the icon.
                        mTrans.parent = parent.transform;
                        mParent = null;
                    }
                }
            }
        }
        else
        {
            if (col)
            {
                // Without a container, dropping on another stone either warns that an equipped
                // stone must be removed first or, if this icon came from a slot and the target
                // sits in the package, sends an UnEquip; in each of these cases the icon then
                // returns to its start.
                SoulStoneItem item = col.GetComponent<SoulStoneItem>();
                if (item)
                {
                    if (item.GetComponentInParent<SoulStoneEquipItem>())
                    {
                        DialogManager.instance.Warning = Prompt("请先卸下当前魂石");
                    }
                    else if (item.GetComponentInParent<SoulStoneItemPackage>())
                    {
                        SoulStoneEquipItem equipItem = mParent.GetComponent<SoulStoneEquipItem>();
                        if (equipItem)
                        {
                            SoulStonePackageViewScript script = SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneType.LivingStonePackage);
                            if (script && script.CurrentGeneral != null)
                            {
                                SoulStoneItemDataBag.Actions[this](SoulStoneItemOperate.UnEquip, new TempData(new object[] { script.CurrentGeneral.General_id, equipItem.Index }));

                            }
                        }
                    }
                }
            }

            mTrans.parent = mParent;
            mParent = null;
        }

        // Paths that reach here rest the icon at z -1 and tell NGUI its parent changed.
        transform.localPosition = Vector3.back;
        NGUITools.MarkParentAsChanged(gameObject);
    }

    /// <summary>
    /// Builds a warning message for DialogManager; only the type and content fields are marked as
    /// set, with type 0.
    /// </summary>
    private WarningResponse Prompt(string message)
    {
        WarningResponse response = new WarningResponse()
        {
            Function_type = 0,
            Icon = null,
            Self_closing = false,
            Type = 0,
            WarningContent = message
        };
        response.__isset.function_type = false;
        response.__isset.icon = false;
        response.__isset.self_closing = false;
        response.__isset.type = true;
        response.__isset.warningContent = true;
        return response;
    }
}
