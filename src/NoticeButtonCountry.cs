/*
 * Highlights its button on start and narrows the UI camera's event mask to this object's layer,
 * undoing both on destroy. Onchoice opens the announcement scene.
 */
using System;
using com.think.messages;
using UnityEngine;

public class NoticeButtonCountry : MonoBehaviour
{
    public Transform tranButton;
    private int lightId;
    private UICamera uc;
    public ClanNoticeListResponse Response { get; set; }

    private void Start()
    {
        // The current time cast to int is the highlight id that OnDestroy closes.
        lightId = (int)Utils.getCurrentTime();
        SceneManager.Instance.createHighLight(lightId, tranButton, 1, 0, 0f);
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        if (cam != null)
        {
            uc = cam.gameObject.GetComponent<UICamera>();
            if (uc)
            {
                // 2 to the power of the layer is the single-layer bit mask, e.g. layer 5 gives 32.
                uc.eventReceiverMask = (int)Math.Pow(2, gameObject.layer);
            }
        }
    }

    void OnDestroy()
    {
        SceneManager.Instance.closeHightLight(lightId);
        if (uc)
        {
            uc.eventReceiverMask = 0;
        }
    }

    void Onchoice()
    {
        AnnouncementViewer2 sv = SceneManager.Instance.loadScene<AnnouncementViewer2>(60069);
        SceneManager.Instance.noticeView.Clrear();
    }
}
