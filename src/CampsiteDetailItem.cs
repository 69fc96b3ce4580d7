/*
 * Holds a label and an icon sprite for one detail entry; its OnGet method does nothing.
 */
using UnityEngine;

public class CampsiteDetailItem : MonoBehaviour
{
    public UILabel labelItem;
    public UISprite spriteIcon;

    private void OnGet()
    {
    }
}
