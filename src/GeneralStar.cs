/*
 * Shows the first Star sprites and hides the rest, so 3 of 5 shows indexes 0 to 2. Nothing happens
 * when there is no stars array.
 */
using UnityEngine;

/// <summary>
/// 武将星级：显示前Star颗星。
/// </summary>
public class GeneralStar : MonoBehaviour
{
    public UISprite[] stars;

    public int Star
    {
        set
        {
            if (stars == null)
            {
                return;
            }
            for (int i = 0; i < stars.Length; i++)
            {
                Utils.SetActive(stars[i].gameObject, i < value);
            }
        }
    }
}
