using UnityEngine;
using com.think.messages;

public class CSResultItem : MonoBehaviour
{
    public NewCrossPlayerFightLogResponse Response { get; set; }
}
