/*
 * An activity item component that holds one skip hint response.
 */
using UnityEngine;
using com.think.messages;

public class ActiviteItemScript : MonoBehaviour
{
    public SkipHintResponse Response { get; set; }
}
