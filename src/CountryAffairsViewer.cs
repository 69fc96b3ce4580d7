/*
 * A country affairs screen holding its store and technology panels. UpdateCountryResponse only
 * replaces the stored clan response.
 */
using com.think.messages;

public class CountryAffairsViewer : SceneViewer
{
    public CountryStore countryStore;
    public CountryTechnology countryTechnology;

    public TopTypeResponse TopResponse { get; set; }
    public ClanResponse CountryResponse { get; set; }

    public void UpdateCountryResponse(ClanResponse response)
    {
        CountryResponse = response;
    }
}
