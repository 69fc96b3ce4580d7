/*
 * Shows the tasks of the selected tab. The tab index is saved in
 * TaskManager.instance.navipaneIndex, and ShowTasks destroys every row under the grid and builds
 * one TaskItemScript row per task of that type. Through ITaskUpdater, a task item update or any
 * list update rebuilds the rows the same way.
 */
using UnityEngine;
using System.Collections.Generic;
using com.think.data.cache;
using com.think.data.cache.task;

/// <summary>
/// 任务界面：所选页（任务类型）的任务（TaskItemScript）。
/// </summary>
public class TaskView : SceneViewer, ITaskUpdater
{
    public UIGrid grid;
    public GameObject prefabTask;

    // 界面框架沿用时选中的页不再发 OnSwitch：开始时按当前页显示
    protected override void _OnStart()
    {
        base._OnStart();
        OnSwitch(GetComponentView<FrameWorkViewScript>().NaviIndex);
    }

    protected override void OnSwitch(int index)
    {
        // The index is stored on TaskManager so that ShowTasks, and any later rebuild triggered by
        // an update, read the same tab.
        TaskManager.instance.navipaneIndex = (byte)index;
        ShowTasks();
    }

    private void ShowTasks()
    {
        foreach (Transform child in grid.transform)
        {
            // Destroy is deferred until the end of the frame, so the old children are still under
            // the grid while the new rows are created in the same call.
            Destroy(child.gameObject);
        }
        foreach (IUpdateItem item in TaskManager.instance.findTaskListByType(TaskManager.instance.navipaneIndex))
        {
            GameObject o = Utils.getInst(grid.gameObject, prefabTask);
            // Each listed item is treated as a TaskItem, and its Response feeds the row.
            o.GetComponent<TaskItemScript>().Response = (item as TaskItem).Response;
        }
        grid.repositionNow = true;
    }

    public void UpdateItem(IUpdateItem item, UpdateType type)
    {
        // Only task item changes trigger a rebuild; updates of other item types are ignored.
        if (item.GetUpdateItemType() == UpdateItemType.TaskItem)
        {
            ShowTasks();
        }
    }

    public void UpdateItemList(List<IUpdateItem> items)
    {
        ShowTasks();
    }
}
