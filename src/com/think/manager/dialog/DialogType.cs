namespace com.think.manager.dialog
{
	/// <summary>
	/// NULL is 255, the byte maximum, because 0 already means Trumpet.
	/// </summary>
	public enum DialogType:byte
	{
		NULL = 255, // 无类型
		Dialog = 3,// 通用6行
		Message = 2,//通用滚动2行
		Tip = 4,//红色提示滚动2行
		Notice = 1,// 系统公告无滚动1行
		Trumpet = 0,//喇叭滚动6行
		TrumpetCountry = 6,	// 国家喇叭
		PlayerLevelUp = 5,	// 玩家角色升级对话框

        SSS = 12
	}
}
