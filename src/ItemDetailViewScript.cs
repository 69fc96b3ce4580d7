/*
 * Shows an item's name, description and price, and passes button key events back to the bag view.
 */
using com.think.messages;

/// <summary>
/// 背包物品详情界面；按钮的操作交回背包界面处理。
/// </summary>
public class ItemDetailViewScript : SceneViewer
{
    public UILabel labelName;
    public UILabel labelDescription;
    public UILabel labelPrice;

    private BagResponse response;

    public NewPackageBagViewer NewPackageBag { get; set; }

    public BagResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // A null response, or one without ItemDetail, is still stored but leaves the labels as
            // they were.
            if (response != null && response.ItemDetail != null)
            {
                labelName.text = response.ItemDetail.GoodsName;
                labelDescription.text = response.ItemDetail.Description;
                labelPrice.text = response.ItemDetail.Price.ToString();
            }
        }
    }

    private void OnItemOperation(int keyEvent)
    {
        if (NewPackageBag != null && response != null)
        {
            NewPackageBag.OperationBagItem(keyEvent, response);
        }
        // Closes the view whether or not a bag view or response was there to receive the event.
        OnBack();
    }
}
