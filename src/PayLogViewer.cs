/*
 * A pay record view that joins the record list into a label, one record per line; a null list
 * shows empty text.
 */
using com.think.messages;

/// <summary>
/// 充值记录界面。
/// </summary>
public class PayLogViewer : SceneViewer
{
    public UILabel labelRecords;

    private PayRecordListResponse response;

    public PayRecordListResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelRecords.text = response.PayRecordList == null ? string.Empty : string.Join("\n", response.PayRecordList);
        }
    }
}
