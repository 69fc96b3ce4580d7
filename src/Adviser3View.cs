/*
 * An adviser screen that holds two adviser list responses from the server.
 */
using com.think.messages;

public class Adviser3View : SceneViewer
{
    public ArmyAdviserListResponse AdviserListResponse { get; set; }
    public QianDaoArmyAdviserListResponse QianDaoAdviserListResponse { get; set; }
}
