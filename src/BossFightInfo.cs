using UnityEngine;
using com.think.messages;

/// <summary>
/// The boss fight screen's latest attack result
/// </summary>
public class BossFightInfo : MonoBehaviour
{
    public BossFightResponse Response { get; set; }
}
