/*
 * Shows a system announcement's content in one label.
 */
using com.think.messages;

/// <summary>
/// 公告
/// </summary>
public class AnnouncementViewer : SceneViewer
{
    public UILabel labelContent;
    SystemAnnouncesResponse response;
    public SystemAnnouncesResponse Response
    {
        set
        {
            response = value;
            Content = response.Content;
        }
    }

    public string Content
    {
        set
        {
            labelContent.text = value;

            // The collider is added after the text is set so it matches the new text size.
            NGUITools.AddWidgetCollider(labelContent.gameObject);
        }
    }
}
