/// <summary>
/// 运营提示。
/// </summary>
public class TipViewer
{
    /// <summary>
    /// 提示的类型，即界面上提示位置的编号（TipItemPosition.index）。
    /// </summary>
    public enum Type
    {
        MESSAGE = 0,
    }
}
