/// <summary>
/// A title and message pair for one announcement entry.
/// </summary>
public class AnnouncementDataItem
{
    public string title;
    public string message;
}
