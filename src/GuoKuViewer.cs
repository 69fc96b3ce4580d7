using com.think.messages;

/// <summary>
/// 国库界面。
/// </summary>
public class GuoKuViewer : SceneViewer
{
    public TreasuryResponse Respone { get; set; }
}
