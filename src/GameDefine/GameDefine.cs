/// <summary>
/// MainUI.cs 引用此命名空间，未用到其中的类型。
/// </summary>
namespace GameDefine
{
}
