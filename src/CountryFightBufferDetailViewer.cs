using System.Collections.Generic;
using com.think.messages;

public class CountryFightBufferDetailViewer : SceneViewer
{
    private List<ClanFightPlayerBuffResponse> buffs = new List<ClanFightPlayerBuffResponse>();

    public ClanFightPlayerBuffResponse BuffResponse
    {
        set
        {
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].Id == value.Id)
                {
                    buffs[i] = value;
                    return;
                }
            }
            buffs.Add(value);
        }
    }

    /// <summary>
    /// Id of the buff that ended
    /// </summary>
    public int DelBuffCd
    {
        set
        {
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].Id == value)
                {
                    buffs.RemoveAt(i);
                    break;
                }
            }
        }
    }
}
