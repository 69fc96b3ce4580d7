/*
 * Carries one update prompt: target version, tip texts, whether the update is mandatory, and the
 * callbacks UpadateGameScript runs to update now or to postpone. Outside code must use the full
 * constructor.
 */
using System;
public class UpadateGame
{
    private UpadateGame() { }

    public UpadateGame(string importTip, string otherTip, string version, bool isMust, UpdateGameDelegate upadateGameNow, UpdateGameDelegateNext updateGameNext)
    {
        ImportTip = importTip;
        OtherTip = otherTip;
        Version = version;
        IsMust = isMust;
        UpadateGameNow = upadateGameNow;
        UpdateGameNext = updateGameNext;
    }

    public string ImportTip { get; set; }
    public string OtherTip { get; set; }
    public string Version { get; set; }

    public bool IsMust { get; set; }
    public UpdateGameDelegate UpadateGameNow { get; set; }

    public UpdateGameDelegateNext UpdateGameNext { get; set; }
}
