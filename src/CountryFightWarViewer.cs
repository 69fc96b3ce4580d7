/*
 * A country fight war screen that holds the simple fight data response.
 */
using com.think.messages;

public class CountryFightWarViewer : SceneViewer
{
    public ClanFightSimpleFightDataResponse FightData2 { get; set; }
}
