/*
 * A country technology panel that holds the player's knowledge list plus the upgrade, RD and speed
 * results.
 */
using UnityEngine;
using com.think.messages;

public class CountryTechnology : MonoBehaviour
{
    public PlayerClanKnowledgeResponse Response { get; set; }
    public ClanKnowledgeUpgradeResponse UpgradeResponse { get; set; }
    public ClanKnowledgeRDResponse RDResponse { get; set; }
    public ClanKnowledgeSpeedResponse SpeedResponse { get; set; }
}
