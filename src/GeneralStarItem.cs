/*
 * Holds the star detail response for one draggable star.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 可拖动的一颗将星（拖到武将或星位上）。
/// </summary>
public class GeneralStarItem : MonoBehaviour
{
    public StarDetailResponse Response { get; set; }
}
