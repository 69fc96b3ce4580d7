/*
 * A two-button agreement panel. Either button hides the panel first and then runs its optional
 * callback.
 */
using System;
using UnityEngine;

public class AgreementCustom : MonoBehaviour
{
    public GameObject btnApply;
    public GameObject btnCanel;

    public Action OnApplyAction;
    public Action OnCanelAction;

    void Start()
    {
        // UIEventListener.Get adds a listener when one is missing, and assigning onClick replaces
        // any handler set earlier.
        UIEventListener.Get(btnApply).onClick = OnApply;
        UIEventListener.Get(btnCanel).onClick = OnCanel;
    }

    void OnApply(GameObject go)
    {
        gameObject.SetActive(false);
        if (OnApplyAction != null)
        {
            OnApplyAction();
        }
    }

    void OnCanel(GameObject go)
    {
        gameObject.SetActive(false);
        if (OnCanelAction != null)
        {
            OnCanelAction();
        }
    }
}
