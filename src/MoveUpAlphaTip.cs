/*
 * Wraps a label so a tip's message can be set as its text.
 */
using UnityEngine;

public class MoveUpAlphaTip : MonoBehaviour
{
    public UILabel label;

    public string Msg
    {
        set { label.text = value; }
    }
}
