/*
 * Shows one map position's name and level and configures its action buttons. Assigning Response
 * fills the labels. For the player's own position it binds buttonT1 and buttonT2 to key events 1
 * and 2; otherwise it hides buttonT1 and binds buttonT2 to key event 3. All of these route to
 * OnFunc by name.
 */
using System;
using com.think.messages;
using com.think.io;

public class AreaCityInfoViewScript : SceneViewer
{
    /// <summary>
    /// Passed to the buttons as a string, so it must match OnFunc.
    /// </summary>
    private const string FUNCTION_NAME = "OnFunc";

    public UISprite spriteIcon;
    public UILabel labelName;

    public UILabel labelLevel;

    public UILabel labelT1;
    public UILabel labelT2;

    public UILabel labelB1;

    public UILabel labelB2;

    public UIButtonEventScript buttonT1;

    public UIButtonEventScript buttonT2;

    private PositionResponse response;

    public PositionResponse Response
    {
        get
        {
            return response;
        }

        set
        {
            response = value;

            Init();
        }
    }

    private void Init()
    {
        // A null response leaves the view unchanged.
        if (null != response)
        {
            labelName.text = response.Name;

            labelLevel.text = Convert.ToString(response.Lvl);

            Utils.SetActive(labelT1.gameObject, false);

            Utils.SetActive(labelT2.gameObject, false);

            if (response.IsSelf)
            {
                Utils.SetActive(buttonT1.gameObject, true);

                labelB1.text = "旗号";

                labelB2.text = "进入";

                buttonT1.keyEvent = 1;

                buttonT2.keyEvent = 2;

                buttonT1.functionName = FUNCTION_NAME;

                buttonT2.functionName = FUNCTION_NAME;
            }
            else
            {
                Utils.SetActive(buttonT1.gameObject, false);

                labelB2.text = "攻击";

                buttonT2.keyEvent = 3;

                buttonT2.functionName = FUNCTION_NAME;
            }
        }
    }

    private void OnFunc(int keyEvent)
    {
        // Key 1 does nothing, 2 loads scene 50102, and 3 builds a fight request against the
        // position's OwnerId and queues it through QueueCache.
        switch (keyEvent)
        {
            case 1:

                break;
            case 2:
                SceneManager.loadScene(50102);
                break;
            case 3:
                RequestWrapper request;
                RequestFactory.GetPlayerFightRequest(out request, response.OwnerId);
                QueueCache.instance.sendRequest(request, true);
                break;
        }
    }
}
