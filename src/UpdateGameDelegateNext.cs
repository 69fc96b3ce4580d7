/// <summary>
/// 下次再更新。
/// </summary>
public delegate void UpdateGameDelegateNext();
