/*
 * A sign-in view that only stores its response; assigning it triggers nothing.
 */
using com.think.messages;

/// <summary>
/// 签到。
/// </summary>
public class QianDaoViewScript : SceneViewer
{
    private QianDaoResponse response;

    public QianDaoResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
