/*
 * Runs the formation screen, where generals are dragged between the general list and a fixed array
 * of cells. Each move updates the cell's item viewer, stores the general's new cell locally
 * through GeneralManager and sends an embattle request through RequestFactory. Cells 0 to 8 form
 * the battle grid: moves from the list or within the grid refuse a sixth general, and the last
 * grid general cannot be removed. Cells 9 to 11 follow separate rules and send request code 3, and
 * cell 255 means the general is back in the list. On start the screen wires every cell and asks
 * for the embattle list; when that list arrives, the EmbattleListResponse setter refreshes each
 * cell's lock state and info. Selecting a cell sets CurrentGeneral, which fills the name, level,
 * tactics display and arrange button.
 */
using com.think.data.cache.player;
using UnityEngine;
using com.think.messages;
using com.think.io;
using com.think.data.cache.general;
using com.think.data.prefab;
using System;
using System.Collections.Generic;

/// 阵型界面。
public class MatrixViewScript : SceneViewer, PlayerPropertyUpdater
{
	
	/// 体力值的文本。
	public UILabel labelXG;
	
	/// 选择的武将的名称文本。
	public UILabel labelGeneralName;
	
	/// 选择的武将的等级文本。
	public UILabel labelGeneralLv;
	
	/// 显示特色的文本。
	public UILabel labelSpecialty;
	/// 编制的战法c
	public UILabel labelBZ;
	
	/// 战法显示器。
	public TacticsViewer tacticsViewer;
	
	// 是否初始化阵形。
	private bool isInitMatrix;
	
	/// 显示武将的所有的阵形。
	public MatrixItemViewScript[] matrix;
	
	// 武将列表。
	private GeneralsListScript generals;
	private GeneralsListScript m_generalsZhu;
	
	/// 静态的可空的阵形列表。
	private System.Collections.Generic.List<int> nullPoint;
	
	/// 静态的可空的阵形。
	private System.Collections.Generic.List<GameObject> nullMatrix;
	
	/// 显示特色或查看特色按钮的文本。
	public UILabel labelSpecialtyButtonName;
	
	/// 上堂或下堂按钮。
	public GameObject objButtonArrage;
	
	/// 表示上堂或下堂的标签。
	public UILabel labelArrage;
	
	/// <summary>
	/// Selected general. It is normally set through CurrentGeneral so the labels stay in step, but
	/// SiteGeneral and OnDeleteGeneral clear the field directly.
	/// </summary>
	private GeneralResponse currentGeneral;
	
	/// 编阵列表返回结果的消息。
	private EmbattleListResponse embattleListResponse;
	
	/// 是否是第一次进入界面。
	private bool firstInView = true;
	
	/// <summary>
	/// Set in _OnAwake and cleared in OnBack, so other screens can reach the open formation screen.
	/// </summary>
	public static MatrixViewScript Instance = null;
		
	/// <summary>
	/// Reports whether Instance is set, which holds from _OnAwake until OnBack.
	/// </summary>
	public static bool Exit
	{
		get
		{
			return Instance != null;
		}
	}
	
	/// <summary>
	/// Copied onto every general viewer placed in a cell, and flipped by OnShowSpecialty.
	/// </summary>
	private bool ShowSpecialty
	{
		get;
		set;
	}
	
	#region Init
	// 初始设置当前武将。
	public GeneralResponse CurrentGeneral
	{
		set
		{
			currentGeneral = value;
			
			// The tactics viewer also receives null, which hides its parts.
			tacticsViewer.Response = currentGeneral;
			
			if (currentGeneral != null)
			{
				labelGeneralName.text = currentGeneral.Name;
				labelGeneralName.color = Color_.GetTraitColor(currentGeneral.General_type);
				labelGeneralLv.text = currentGeneral.Level + "级";
				
				Utils.SetActive(objButtonArrage, true);
				// Any cell from 0 to 11 gives the button its first label, and any other cell (such
				// as 255 for a listed general) gives the second; OnArrage branches on the same
				// cell value.
				labelArrage.text = (currentGeneral.Cell >= 0 && currentGeneral.Cell < 12) ? "下阵" : "解雇";
					
			}
			else
			{
				Utils.SetActive(objButtonArrage, false);
				labelGeneralName.text = string.Empty;
				labelGeneralLv.text = string.Empty;
			}
		}
	}
	
	/// 初始化武将数据。
	public EmbattleListResponse EmbattleListResponse
	{
		set
		{
			embattleListResponse = value;
			
			// Every new response recomputes lock state and per-cell info for all cells.
			UpdateMatrix();
		}
	}
	
	/// <summary>
	/// Before any response arrives, these getters return empty text, or byte.MaxValue for a site.
	/// </summary>
	public string NextRequire
	{
		get
		{
			if (embattleListResponse != null)
			{
				return embattleListResponse.Next_require;
			}
			return string.Empty;
		}
	}
	
	public byte NextSite
	{
		get
		{
			if (embattleListResponse != null)
			{
				return embattleListResponse.Next_site;
			}
			return byte.MaxValue;
		}
	}
	
	public string ResNextRequire
	{
		get
		{
			if (embattleListResponse != null)
			{
				return embattleListResponse.Res_next_require;
			}
			return string.Empty;
		}
	}
	
	public byte ResNextSite
	{
		get
		{
			if (embattleListResponse != null)
			{
				return embattleListResponse.Res_next_site;
			}
			return byte.MaxValue;
		}
	}
	
	protected override void _OnAwake ()
	{
		base._OnAwake();
		// Registered before Start so other screens can find this one as soon as it is awake.
		Instance = this;
	}
	
	protected override void _OnEable ()
	{
		// The close handler registered here is removed again in _OnDestroy.
		base._OnEable();
		
		// 2010-02-03，处理关闭页面问题。
		EventHander.RegisterVoidFun("PackageViewScriptCloseOtherWnd", OnClose);
	}
	
	public override void OnBack ()
	{
		base.OnBack ();
		Instance = null;
	}
	
	protected override void _OnStart ()
	{
		// Steps, in order: run the intensify screen's close handler, listen for initiative
		// changes, clear the selection, wire the cells, then request the embattle list. Cells stay
		// locked until that list arrives, because isLock returns true when there is no response.
		base._OnStart ();
		
		// 处理关闭页面问题。
		EventHander.RunVoidFun("IntensifyViewScriptCloseOtherWnd");
		
		// 2010-02-03，注册监听。
		PlayerManager.instance.Regist(Property.initiative, this, true);
		
		// 初始武将的列表的选择状态。
		CurrentGeneral = null;
		
		// 2010-02-03，初始编阵列表。
		InitMatrix();
        InitGeneralZhu();
		
		// 获得编阵列表。
		RequestFactory.GetPlayerEmbattleRequest(0, 0, 0);
		
		// 如果专属关卡界面存在，则退出专属关卡界面
		if (ExclusiveLevel.Exit)
		{
			// Closes the exclusive level screen if one is open.
			ExclusiveLevel.Instance.OnBack();
		}
	}
	
	protected override void _OnDestroy ()
	{
		// Undoes the registrations made in _OnStart and _OnEable before the base teardown.
		PlayerManager.instance.Unregist(Property.initiative, this);
		
		// 2010-02-03，处理关闭页面问题。
		EventHander.RemoveVoidFun("PackageViewScriptCloseOtherWnd", OnClose);
		
		// 处理关闭页面问题。
		EventHander.ClearVoidFun("IntensifyViewScriptCloseOtherWnd", false);
		
		base._OnDestroy ();
	}
	
	/// 初始阵型。
	private void InitMatrix()
	{
		// Cells are numbered in array order, so matrix[i].Cell equals i. Every method that indexes
		// matrix by a general's Cell relies on this.
		byte cellIndex = 0;
		foreach (MatrixItemViewScript matrixItemViewer in matrix)
		{
			matrixItemViewer.ParentViewer = this;
			
			// 事件处理。
			matrixItemViewer.EventReceiver = gameObject;
			// Selecting a cell calls OnActivateMatrix on this object by name.
			matrixItemViewer.FunctionName = "OnActivateMatrix";
			matrixItemViewer.Cell = cellIndex;
			
			// 初始化格子是否加锁。
			matrixItemViewer.IsLock = isLock(cellIndex);
            // If no response has been set yet, this block is skipped; UpdateMatrix repeats it once
            // the list arrives.
            if (matrixItemViewer.IsZhuMatrix)
            {
                if (embattleListResponse != null)
                {
                    foreach (EmbattleResponse emR in embattleListResponse.Embattle)
                    {
                        if (emR.Site == matrixItemViewer.Cell)
                        {
                            // Every entry whose Site matches this cell is applied, so with
                            // duplicate sites the last one wins.
                            matrixItemViewer.SetZhuInfo(emR.Cru_prob, emR.Next_prob, emR.Next_gold);
                        }
                    }
                }
            }
			
			// 设置点击事件。
			UICheckbox checkbox = matrixItemViewer.GetComponentInChildren<UICheckbox>();
			checkbox.eventReceiver = matrixItemViewer.gameObject;
			checkbox.functionName = "OnActivateMaxtrix";
			checkbox.isChecked = false;
			// Rooting every cell's checkbox at this screen puts them in one radio group, so only
			// one cell is checked at a time.
			checkbox.radioButtonRoot = transform;

			// 索引自加。
			cellIndex++;
		}
	}
    private void InitGeneralZhu()
    {
    }
	
	/// <summary>
	/// The same lock and info pass as InitMatrix, without rewiring events or renumbering cells.
	/// </summary>
	private void UpdateMatrix()
	{
		foreach (MatrixItemViewScript matrixItemViewer in matrix)
		{
			// 初始化格子是否加锁。
			matrixItemViewer.IsLock = isLock(matrixItemViewer.Cell);
            if (matrixItemViewer.IsZhuMatrix)
            {
                if (embattleListResponse != null)
                {
                    foreach (EmbattleResponse emR in embattleListResponse.Embattle)
                    {
                        if (emR.Site == matrixItemViewer.Cell)
                        {
                            matrixItemViewer.SetZhuInfo(emR.Cru_prob, emR.Next_prob, emR.Next_gold);
                        }
                    }
                }
            }
		}
	}
	
	// 2010-02-03，上堂或下堂。
	private void OnArrage()
	{
		// A general in cell 0 to 8 goes through OnFloor, which enforces the last-general rule.
		// Cells from 9 up to the array length are cleared here directly. Any higher cell, such as
		// 255, sends a general operation request instead.
		if (currentGeneral != null)
		{
			if (currentGeneral.Cell >= 0 && currentGeneral.Cell < 9)
			{
				OnFloor(currentGeneral);
				
			}
            else
            {
                if (currentGeneral.Cell < matrix.Length)
                {
                    matrix[currentGeneral.Cell].GeneralListItemViewer = null;
                    
                    // 更新本地数据。
                    GeneralManager.instance.updateGeneralCell(currentGeneral.General_id, 255);
                    RequestFactory.GetPlayerEmbattleRequest(currentGeneral.General_id, 255, 1);

                    // The list view is looked up on first need and cached in generals; each path
                    // that touches it repeats this check.
                    if (generals == null)
                    {
                        generals = GetComponentView<GeneralsListScript>();
                    }

                    // Wake, called with the general's id, is the counterpart of Hide, and is used
                    // wherever a general returns to the list.
                    generals.Wake(currentGeneral.General_id);

                    // 设置当前武将为无武将状态。
                    CurrentGeneral = null;
                }
                else
                {
                    RequestWrapper request;
                    RequestFactory.GetGeneralsOperation(out request, currentGeneral.General_id, false);
                    QueueCache.instance.sendRequest(request, true);
                }
			}
		}
	}
	
	/// 设置武将的卡位解锁状态。
	private bool isLock(int site)
	{
		// A cell is unlocked only if the response has an entry for its site with Approve true. No
		// response or no entry means locked, and the first matching entry decides.
		if (embattleListResponse != null)
		{
			foreach (EmbattleResponse e in embattleListResponse.Embattle)
			{
				if (e.Site == site)
				{
					return !e.Approve;
				}
			}
		}
		return true;
	}
	
	#endregion
	
	#region 武将相关
	
	/// 选择了武将。
	private void OnActivateGeneral(GeneralResponse general)
	{
		CurrentGeneral = general;
	}
	
	private void OnGeneralAttribute()
	{
		if (currentGeneral != null)
		{
			// Opens the attribute screen and passes in the selected general if the load returned a
			// screen.
			GeneralAttributeViewScript gav = SceneManager.loadScene<GeneralAttributeViewScript>(60038);
			if (gav)
			{
				gav.Response = currentGeneral;
			}
		}
	}
	
	#endregion
	
	/// 设置武将从卡位还原到武将列表。
	public void PutGeneralFromMatrixToList(GeneralListItemViewScript glivs)
	{
		// Allowed when more than one general stands in cells 0 to 8, or when this general is in
		// cell 9 or above. For example, with a single grid general in cell 4, removing it is
		// refused with a tip.
		if (GetMatrixPlayers() > 1 || glivs.Response.Cell >= 9)
		{
			// 刷新武将列表显示。
			int generalId = glivs.Response.General_id;
			int generalCell = glivs.Response.Cell;
			// The general's Cell is used as an index into matrix, so it must be a valid cell.
			matrix[generalCell].GeneralListItemViewer = null;
			
			// 更新本地数据。
			GeneralManager.instance.updateGeneralCell(generalId, 255);
			// Site 255 falls outside 9 to 11, so SendPlayerEmbattleRequest sends it with code 1.
			SendPlayerEmbattleRequest(generalId,255);
			
			if (generals == null)
			{
				generals = GetComponentView<GeneralsListScript>();
			}
			
			generals.Wake(generalId);
			
			// Grid numbering is recomputed after every change of occupants.
			OnSetMatrixFlag();
		}
		else
		{
			appendTip("最后一个武将不能下阵", 0);
		}
	}
	
	/// 设置武将从武将列表到达卡位。
	public void PutGeneralFromListToMatrix(GeneralListItemViewScript glivs, MatrixItemViewScript matrix, bool isInitSend)
	{
		// If the target cell is occupied, its current general goes back to the list with local
		// cell 255; no request is sent for that general here.
		if(matrix.GeneralListItemViewer != null)
		{
			// 刷新武将列表显示。
			int generalId = matrix.GeneralListItemViewer.Response.General_id;
			matrix.GeneralListItemViewer = null;
			
			// 更新本地数据。
			GeneralManager.instance.updateGeneralCell(generalId, 255);
			
			if (generals == null)
			{
				generals = GetComponentView<GeneralsListScript>();
			}
			generals.Wake(generalId);
		}
		
		matrix.GeneralListItemViewer = glivs; 
		matrix.GeneralListItemViewer.ShowSpecialty = this.ShowSpecialty;
		
		// 更新本地数据。
		GeneralManager.instance.updateGeneralCell(glivs.Response.General_id,matrix.Cell);
		
		// isInitSend is true when UpdateGeneralList rebuilds cells from existing data, so
		// restoring saved positions sends nothing to the server.
		if (!isInitSend)
		{
			// 客户端设置完成，发送消息。	
			SendPlayerEmbattleRequest(glivs.Response.General_id, matrix.Cell);
		}
		
		if (generals == null)
		{
			generals = GetComponentView<GeneralsListScript>();
		}

		// The placed general is hidden in the list so it is not shown in both places.
		generals.Hide(glivs.Response);
		
		OnSetMatrixFlag();
	}
	
	/// 设置武将从武将列表到达卡位。
	public void PutGeneralFromListToMatrix(GeneralListItemViewScript glivs, MatrixItemViewScript matrix_)
	{
		int totalPlayer = 0;
		int totalZhu = 0;
		// Counts are taken from GeneralManager's local data, not from the cells' viewers.
		List<GeneralItem> genals = GeneralManager.instance.AllGeneralList();
		for (int i = 0, imax = genals.Count; i < imax; i++)
		{
			if (genals[i].Response.Cell >= 0 && genals[i].Response.Cell < 9)
			{
				totalPlayer++;
			}
		}
		for (int i = 0, imax = genals.Count; i < imax; i++)
		{
			if (genals[i].Response.Cell >= 9 && genals[i].Response.Cell < 12)
			{
				totalZhu++;
			}
		}
		// Placement goes ahead when fewer than five generals stand in the grid, or when the target
		// already holds a general viewer. With five already placed, only cells 9 to 11 accept. For
		// example, with five grid generals and an empty cell 3, the item is sent back and a tip is
		// shown.
		if (totalPlayer < 5 || matrix_.gameObject.GetComponentInChildren<GeneralListItemViewScript>() != null)
		{
			PutGeneralFromListToMatrix(glivs, matrix_, false);
		}
		else
		{
			if (matrix_.Cell >= 9 && matrix_.Cell < 12)
			{
				PutGeneralFromListToMatrix(glivs, matrix_, false);
			}
			else
			{
				glivs.Back();
				SceneManager.Instance.AddTips("最多只能上阵5个武将");
			}
		}
	}
	
	/// 设置武将阵列标志
	private void OnSetMatrixFlag()
	{
		// Numbers the grid generals 1, 2, 3 in array order, skipping empty cells and cells 9 and
		// above. For example, generals in cells 2, 5 and 7 get flags 1, 2 and 3.
		int i = 1;
		foreach (MatrixItemViewScript matrixScript in matrix)
		{
			GeneralListItemViewScript glivs = matrixScript.gameObject.GetComponentInChildren<GeneralListItemViewScript>();
			if (glivs != null && glivs.Response.Cell < 9)
			{
				glivs.SetFlag(i);
				glivs.ShowSpecialty = this.ShowSpecialty;
				
				i++;
			}
		}
	}
	
	/// 设置武将从卡位到达卡位。
	public void PutGeneralFromMatrixToMatrix(GeneralListItemViewScript glivs, MatrixItemViewScript matrixItem)
	{
		// 判断武将数量。
		int totalPlayer = 0;
		List<GeneralItem> genals = GeneralManager.instance.AllGeneralList();
		for (int i = 0, imax = genals.Count; i < imax; i++)
		{
			if (genals[i].Response.Cell >= 0 && genals[i].Response.Cell < 9)
			{
				totalPlayer++;
			}
		}
		// A general already in the grid is subtracted so a move within the grid is not counted
		// twice. For example, with five in the grid, moving one of them gives 4, which passes.
		if (glivs.Response.Cell >= 0 && glivs.Response.Cell < 9)
		{
			totalPlayer--;
		}
		
		if (totalPlayer < 5)
		{
			// Only an empty target accepts; an occupied target leaves everything unchanged in this
			// method.
			if (matrixItem.GeneralListItemViewer == null)
			{
				// The source cell is found from the general's old Cell, which is read before
				// updateGeneralCell changes it.
				MatrixItemViewScript matrix_ = this.matrix[glivs.Response.Cell];
				matrix_.GeneralListItemViewer = null;
				
				matrixItem.GeneralListItemViewer = glivs;
					
				// 更新本地数据。
				GeneralManager.instance.updateGeneralCell(glivs.Response.General_id, matrixItem.Cell);
				
				SendPlayerEmbattleRequest(glivs.Response.General_id, matrixItem.Cell);
				
				OnSetMatrixFlag();
			}
		}
		else
		{
			glivs.Back();
			SceneManager.Instance.AddTips("最多只能上阵5个武将");
		}
	}
	
	/// 武将交换。
	public void ReplaceGeneral(GeneralListItemViewScript[] f2t)
	{
		// First notifies the first cell that carries a FunctionNotify component, then decides by
		// which items sit in cells 0 to 11. If both do, they swap cells. If only f2t[1] does,
		// f2t[0] is placed into f2t[1]'s cell under the five-general rule. If only f2t[0] does, it
		// returns to the list. If neither does, f2t[0] is sent back.
		foreach (MatrixItemViewScript mis in matrix)
		{
			FunctionNotify fn = mis.GetComponent<FunctionNotify>();
			if (fn != null)
			{
				fn.CallbackNotify();
				break;
			}
		}
		
		if (f2t[1].Response.Cell >= 0 && f2t[1].Response.Cell < 12)
		{
			if (f2t[0].Response.Cell >= 0 && f2t[0].Response.Cell < 12)
			{
				
				if (generals == null)
				{
					generals = GetComponentView<GeneralsListScript>();
				}

				// Both cells and both ids are captured before any viewer is reassigned.
				MatrixItemViewScript matrix0 = matrix[f2t[0].Response.Cell];
				MatrixItemViewScript matrix1 = matrix[f2t[1].Response.Cell];

				int general0 = f2t[0].Response.General_id;
				int general1 = f2t[1].Response.General_id;

				matrix0.GeneralListItemViewer = null;
				matrix0.GeneralListItemViewer = f2t[1];
				matrix0.GeneralListItemViewer.ShowSpecialty = this.ShowSpecialty;
				
				// 更新本地数据。
				GeneralManager.instance.updateGeneralCell(general1,matrix0.Cell);
				
				SendPlayerEmbattleRequest(general1,matrix0.Cell);
				
				matrix1.GeneralListItemViewer = null;
				// The viewer for general0 is looked up again in the list by its id.
				matrix1.GeneralListItemViewer = generals.findGeneralListItem(general0);
				matrix1.GeneralListItemViewer.ShowSpecialty = this.ShowSpecialty;
				
				
				// 更新本地数据。
				GeneralManager.instance.updateGeneralCell(general0,matrix1.Cell);
				
			}
			else
			{
				PutGeneralFromListToMatrix(f2t[0], matrix[f2t[1].Response.Cell]);
			}
		}
		else
		{
			if (f2t[0].Response.Cell >= 0 && f2t[0].Response.Cell < 12)
			{
				PutGeneralFromMatrixToList(f2t[0]);
			}
			else
			{
				f2t[0].Back();	
			}
		}
		
		OnSetMatrixFlag();
	}
	
	/// 座位武将。
	private void instGeneralInMatrix(GeneralResponse general, MatrixItemViewScript matrixItem, bool ClearGeneralPos)
	{
		// With ClearGeneralPos set and the general already in cells 0 to 8, its old cell is
		// cleared first. The target cell is always cleared.
		if (ClearGeneralPos && general.Cell >= 0 && general.Cell <= 8)
		{
			ClearMaxtrixItem(matrix[general.Cell]);
		}
		
		ClearMaxtrixItem(matrixItem);
		
		// A new general item is instantiated under the cell from a prefab component.
		GameObject go = Utils.getInst(matrixItem.gameObject, PrefabComponentManager.instance.GetPrefabComponent(5001));
		
		// 更改地图碰撞状态，消除长按调出选中武将的列表。
        matrixItem.gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
		
		// 更改单选属性，便于在阵型中选择武将。
		UICheckbox matrixItemIsChecked = matrixItem.gameObject.GetComponentInChildren<UICheckbox>();
		matrixItemIsChecked.isChecked = false;
        // The cell's own checkbox is disabled so that clicks select the general item instead of
        // the empty cell.
        matrixItemIsChecked.enabled = false;
		
		GeneralListItemViewScript glivsc = go.GetComponentInChildren<GeneralListItemViewScript>();
		glivsc.Response = general;
		
		// 使武将可以接收处理事件。
		glivsc.EventReceiver = gameObject;
		glivsc.FunctionName = "OnActivateGeneral";
		
		// Setting Cell to the target lets flag numbering and later lookups by Cell see the new
		// position.
		glivsc.Response.Cell = matrixItem.Cell;
		
		UICheckbox ucheckbox = go.GetComponent<UICheckbox>();
		// The new item joins the same radio group as the cells.
		ucheckbox.radioButtonRoot = transform;
		
		// 隐藏默认的武将列表中的武将位置的显示。
		if (generals == null)
		{
			generals = GetComponentView<GeneralsListScript>();
		}
		
		generals.Hide(general);
		
		matrixItem.GeneralListItemViewer = glivsc;
		
		OnSetMatrixFlag();
	}
	
	/// <summary>
	/// Undoes what instGeneralInMatrix set up: destroys the item, then re-enables the cell's
	/// collider and checkbox. Does nothing for an empty cell.
	/// </summary>
	private void ClearMaxtrixItem(MatrixItemViewScript matrixItem)
	{
		if (matrixItem.GeneralListItemViewer != null)
		{
			Destroy(matrixItem.GeneralListItemViewer.gameObject);
			
			matrixItem.GeneralListItemViewer = null;
			
			// 还原地图碰撞状态。
			matrixItem.gameObject.GetComponentInChildren<BoxCollider>().enabled = true;
			
			// 还原单选属性。
			UICheckbox matrixItemIsChecked = matrixItem.gameObject.GetComponentInChildren<UICheckbox>();
                matrixItemIsChecked.enabled = true;
			
			OnSetMatrixFlag();
		}
	}
	
	// 如果武将位置在阵型中，则不向武将列表中添加武将。
	private void OnActivateGeneral(GeneralListItemViewScript[] generalsId)
	{
		// If generalsId[0] is in the grid, the drop is forwarded to that cell's OnDrop with
		// generalsId[1]. Otherwise, if generalsId[1] is in the grid, it is removed through OnFloor
		// when other grid generals remain, and its object is destroyed on success.
		if (generalsId[0].Response.Cell >= 0 && generalsId[0].Response.Cell < 9)
		{
			this.matrix[generalsId[0].Response.Cell].OnDrop(generalsId[1].gameObject);
		}
		else
		{
			if (generalsId[1].Response.Cell >= 0 && generalsId[1].Response.Cell < 9)
			{
				if (GetMatrixPlayers() > 1)
				{
					if (OnFloor(generalsId[1].Response))
					{
						Destroy(generalsId[1].gameObject);
					}
				}
				else
				{
					generalsId[1].Back();
				}
			}
			else
			{
				// 复原。
				generalsId[1].Back();
				// The returned item's collider is turned back on and the list is re-laid out.
				generalsId[1].gameObject.GetComponent<BoxCollider>().enabled = true;
				generals.grid.Reposition();
			}
		}
		
		OnSetMatrixFlag();
	}
	
	/// 这里实现阵型格子上的通知，选中或未选中。
	private void OnActivateMatrix(MatrixItemViewScript matrixItem)
	{
		// An empty cell clears the selection, which hides the arrange button and tactics display.
		if (matrixItem.GeneralListItemViewer != null)
		{
			CurrentGeneral = matrixItem.GeneralListItemViewer.Response;
		}
		else
		{
			CurrentGeneral = null;
		}
	}
	
	/// 座位武将。
	public void SiteGeneral(GeneralResponse general, MatrixItemViewScript matrixItem)
	{
		// For an empty cell the general is placed and sent to the server. For an occupied cell,
		// the incoming general takes it, and the displaced general moves into the incoming
		// general's old grid cell (0 to 8) or goes back to the list with cell 255.
		if (matrixItem.GeneralListItemViewer == null)
		{
			instGeneralInMatrix(general, matrixItem, true);
			
			// 更新本地数据。
			GeneralManager.instance.updateGeneralCell(general.General_id, matrixItem.Cell);
			
			SendPlayerEmbattleRequest(general.General_id, matrixItem.Cell);
			
		}
		else
		{
			GeneralResponse general_ = matrixItem.GeneralListItemViewer.Response;
			// Read before instGeneralInMatrix runs, because that call sets the placed response's
			// Cell to the target.
			byte cell_ = general.Cell;
			
			instGeneralInMatrix(general, matrixItem, true);
			
			// 更新本地数据。
			GeneralManager.instance.updateGeneralCell(general.General_id, matrixItem.Cell);
			
			SendPlayerEmbattleRequest(general.General_id, matrixItem.Cell);
			
			if (cell_ >= 0 && cell_ <= 8)
            {
				// Passing false stops instGeneralInMatrix from clearing general_'s old cell, which
				// is matrixItem and now holds the incoming general.
				instGeneralInMatrix(general_, matrix[cell_], false);
				
				// 更新本地数据。
				GeneralManager.instance.updateGeneralCell(general_.General_id, cell_);
			}
            else
            {
				// 更新本地数据。
				GeneralManager.instance.updateGeneralCell(general_.General_id, 255);

                if (generals == null)
                {
                    generals = GetComponentView<GeneralsListScript>();
                }
				generals.Wake(general_.General_id);
			}
		}
		
		// Clears the field only, so the name and level labels keep their text while the arrange
		// button is hidden.
		currentGeneral = null;
		Utils.SetActive(objButtonArrage, false);
		
		matrixItem.GetComponentInChildren<UICheckbox>().isChecked = false;
	}
	
	private void SetGeneralToList(GeneralListItemViewScript general)
	{
		// Only acts on generals in cells 0 to 11. On success the dragged object is deactivated and
		// destroyed; otherwise it is sent back.
		if (general.Response.Cell >= 0 && general.Response.Cell < 12)
		{
			if (OnFloor(general.Response))
			{
				Utils.SetActive(general.gameObject, false);
				Destroy(general.gameObject);
			}
			else
			{
				general.Back();
			}
			
			OnSetMatrixFlag();
		}
	}
	
	/// <summary>
	/// Sites 9 to 11 are sent with request code 3; every other site, including 255, is sent with
	/// code 1.
	/// </summary>
	private void SendPlayerEmbattleRequest(int id, byte site)
	{
		// 2010-02-03，向服务器发送编阵信息。
		if (site >= 9 && site < 12)
		{
			RequestFactory.GetPlayerEmbattleRequest(id, site, 3);
		}
		else
		{
			RequestFactory.GetPlayerEmbattleRequest(id, site, 1);
		}
	}
	
	private void SendPlayerEmbattleRequest(GeneralResponse gl, byte site)
	{
		// Updates the response's Cell locally first, then sends with code 1 whatever the site.
		gl.Cell = site;
		
		// 2010-02-03，向服务器发送编阵信息。
		RequestFactory.GetPlayerEmbattleRequest(gl.General_id, site, 1);
	}
	
	private void OnFloor()
	{
		// Entry point by name for the current selection; the result is ignored.
		OnFloor(currentGeneral);
	}
	
	/// 获得阵型中上阵武将的数量。
	public int GetMatrixPlayers()
	{
		// Counts cells 0 to 8 whose viewer has a response. This reads the cells' viewers rather
		// than GeneralManager data.
		int num = 0;
		foreach (MatrixItemViewScript matrixItem in matrix)
		{
			if (matrixItem != null && matrixItem.GeneralListItemViewer != null && matrixItem.GeneralListItemViewer.Response != null)
			{
				if (matrixItem.Cell >= 0 && matrixItem.Cell < 9)
				{
					num++;
				}
			}
		}
		
		return num;
	}
	
	/// 武将列表中是否存在当前位置上的武将。
	private bool GetZhuMatrix()
	{
		// True when at least one of cells 9 to 11 holds a general viewer with a response.
		int num = 0;
		foreach(MatrixItemViewScript matrixItem in matrix)
		{
			if (matrixItem != null && matrixItem.GeneralListItemViewer != null && matrixItem.GeneralListItemViewer.Response != null)
			{
				if (matrixItem.Cell >= 9 && matrixItem.Cell < 12)
				{
					num++;
				}
			}
		}
		if (num > 0)
		{
			return true;
		}
		return false;
	}
		
	/// 上堂。
	public bool OnFloor(GeneralResponse general)
	{
		// Null returns false without a tip. Otherwise the same rule as PutGeneralFromMatrixToList
		// applies; the boolean result tells callers whether to destroy or send back the dragged
		// item.
		if (general != null)
		{
			if (GetMatrixPlayers() > 1 || general.Cell >= 9)
			{
				matrix[general.Cell].GeneralListItemViewer = null;
				
				// 更新本地数据。
				GeneralManager.instance.updateGeneralCell(general.General_id, 255);
				
				SendPlayerEmbattleRequest(general.General_id,255);
				
				if (generals == null)
				{
					generals = GetComponentView<GeneralsListScript>();
				}
				
				generals.Wake(general.General_id);
				
				// 设置当前武将为无武将状态。
				CurrentGeneral = null;
				
				return true;
			}
		
			appendTip("最后一个武将不能下阵", 0);
			
			return false;
		}
		
		return false;
	}
	
	/// 更新武将列表。
	private void UpdateGeneralList(List<GeneralListItemViewScript> listItems)
	{
		// Places every list item whose Cell is 0 to 11 into that cell, passing isInitSend true so
		// no requests are sent.
		if (listItems != null)
		{
			byte minPoint = byte.MaxValue;
			foreach (GeneralListItemViewScript glivs in listItems)
			{
				if (glivs.Response.Cell >= 0 && glivs.Response.Cell < 12)
				{
					PutGeneralFromListToMatrix(glivs, matrix[glivs.Response.Cell], true);
					if (glivs.Response.Cell < minPoint)
					{
						minPoint = glivs.Response.Cell;
					}
				}
			}
		}
	}
	
	private void OnDeleteGeneral(GeneralResponse Response)
	{
		// Matches by instance id and resets only the selection field, tactics display and button,
		// leaving the labels as they are.
		if (currentGeneral != null && currentGeneral.General_instance_id == Response.General_instance_id)
		{
			currentGeneral = null;
			tacticsViewer.Response = null;
			Utils.SetActive(objButtonArrage, false);
		}
		
	}
	
	private void InitMatrixCell(int cell)
	{
		// Re-enables the collider on the cell object itself.
		matrix[cell].gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	private void OnShowSpecialty()
	{
		this.ShowSpecialty = !this.ShowSpecialty;
		// The button text changes on each toggle, and SetShowSpecialty pushes the new value to the
		// occupied cells.
		labelSpecialtyButtonName.text = this.ShowSpecialty ? "显示特性" : "显示先手";
		SetShowSpecialty();
	}
	
	private void SetShowSpecialty()
	{
		foreach (MatrixItemViewScript matrixItem in matrix)
		{
			if (matrixItem.GeneralListItemViewer != null)
			{
				matrixItem.GeneralListItemViewer.ShowSpecialty = this.ShowSpecialty;
			}
		}
	}

	#region 实现PlayerPropertyUpdater接口.

	public void UpdatePlayerProperty (Property p, System.Object value)
	{
		// Only initiative is handled. Convert.ToString turns a null value into empty text.
		if (p == Property.initiative)
		{
			labelXG.text = Convert.ToString(value);
		}
	}

	#endregion
	
	/// 更新武将信息
	private void UpdateGeneral(GeneralItem gItem)
	{
		byte cell = gItem.Response.Cell;
		if (cell >= 0 && cell < 12 )
		{
				// The cell at the general's Cell must hold a viewer; the new response replaces
				// that viewer's old one.
				MatrixItemViewScript matrix = this.matrix[cell];
				matrix.GeneralListItemViewer.Response = gItem.Response;
		}
	}
	
}
