using UnityEngine;
using com.think.messages;

public class CSKuaFuPlayerResultItem : MonoBehaviour
{
    public NewCrossPlayerFightLogResponse Response { get; set; }
}
