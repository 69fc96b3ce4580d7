/*
 * A country detail panel that holds the clan list and one clan response.
 */
using UnityEngine;
using com.think.messages;

public class CountryDetail : MonoBehaviour
{
    public ClanListResponse ClanList { get; set; }
    public ClanResponse Response { get; set; }
}
