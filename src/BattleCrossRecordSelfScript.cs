using System.Collections.Generic;
using com.think.messages;

public class BattleCrossRecordSelfScript : SceneViewer
{
    /// <summary>
    /// 3: own fight log, 4: against list
    /// </summary>
    public static int typeFight;

    public List<NewCrossPlayerFightLogResponse> ListLog { get; set; }
}
