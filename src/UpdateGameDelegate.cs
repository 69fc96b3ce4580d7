/// <summary>
/// 立即更新游戏。
/// </summary>
public delegate void UpdateGameDelegate();
