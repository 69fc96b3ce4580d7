/// <summary>
/// 战斗结果界面关闭后要做的事（FightResultOperationScript2.FightBackToDoEvent）。
/// </summary>
public delegate void FightBackToDo();
