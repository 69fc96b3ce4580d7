/*
 * A list entry for a general that, when checked, sends itself to MParnt as OnActivateGeneral.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 背包界面里的一个侠客；选中时把自己交给背包界面（OnActivateGeneral）。
/// </summary>
public class NewGeneralListItem : MonoBehaviour
{
    public UILabel labelName;

    private GeneralResponse response;

    public GameObject MParnt { get; set; }

    public GeneralResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelName.text = response.Name;
        }
    }

    void Start()
    {
        // Using the parent as the radio root means that checking one entry unchecks its siblings
        // under the same parent.
        GetComponent<UICheckbox>().radioButtonRoot = transform.parent;
    }

    void OnActivate(bool isCheck)
    {
        if (isCheck && MParnt != null)
        {
            MParnt.SendMessage("OnActivateGeneral", this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
