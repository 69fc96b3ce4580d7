/*
 * A country entrance panel that holds the clan invite list response.
 */
using UnityEngine;
using com.think.messages;

public class CountryEntranceView : MonoBehaviour
{
    public ClanInviteListResponse Response { get; set; }
}
