namespace robot
{
	/// <summary>
	/// NULL is 0, so an unset or default-initialised field reads as NULL.
	/// </summary>
	public enum RobotOperationType : byte
	{
		NULL = 0,
		/// <summary>
		/// 入阵
		/// </summary>
		General_To_Cell = 1,
		/// <summary>
		/// 出阵
		/// </summary>
		General_Un_Cell = 2,
		/// <summary>
		/// 三围培养
		/// </summary>
		General_PeiYang = 3,
		/// <summary>
		/// 穿戴装备
		/// </summary>
		General_Add_Ordnance = 4,
		/// <summary>
		/// 脱下装备
		/// </summary>
		General_Remove_Ordnance = 5,
		/// <summary>
		/// 装备上包
		/// </summary>
		General_Add_Bag = 6,
		/// <summary>
		/// 装备下包
		/// </summary>
		General_Remove_Bag = 7,
		/// <summary>
		///	装备包裹内容
		/// </summary>
		General_Bag_Equipment = 8,
        /// <summary>
        /// 使用秘籍
        /// </summary>
        General_Use_MiJi = 9,
        General_Train_T = 10,
	}

	/// <summary>
	/// getRobotGeneralId returns -1 when no robot is set, so check for -1 before treating it as a
	/// general id.
	/// </summary>
	public interface IRobotUpdater
	{
		/// <summary>
		/// 机器人编号，没有设置回返回-1
		/// </summary>
		/// <returns>机器人编号</returns>
		int getRobotGeneralId();

		/// <summary>
		/// 机器人更新通知
		/// </summary>
		/// <param name="type">通知类型</param>
		/// <param name="generalId">武将编号</param>
		void UpdateGeneral(RobotOperationType type, int generalId);
	}
}
