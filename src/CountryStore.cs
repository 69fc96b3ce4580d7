/*
 * A country store panel that holds the store list and a single-item update.
 */
using UnityEngine;
using com.think.messages;

public class CountryStore : MonoBehaviour
{
    public StoreListResponse Response { get; set; }
    public StoreResponse UpdateSingle { get; set; }
}
