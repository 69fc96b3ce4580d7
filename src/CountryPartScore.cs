/*
 * Country fight score panel. SetCountryname writes both country names. Assigning Response writes
 * each side's score, each side's top killer name and kill count, and the contribution into their
 * labels.
 */
using System;
using com.think.messages;

public class CountryPartScore : SceneViewer
{
    public UILabel labelAttackCountryName;
    public UILabel labelDefenceCountryName;
    public UILabel labelAttackScore;
    public UILabel labelDefendScore;
    public UILabel labelAttackMaxKillNumName;
    public UILabel labelAttackMaxKillNum;
    public UILabel labelDefendMaxKillNumName;
    public UILabel labelDefendMaxKillNum;
    public UILabel labelContribute;

    public void SetCountryname(int selfCamp, string attackCountryName, string defenceCountryName)
    {
        labelAttackCountryName.text = attackCountryName;
        labelDefenceCountryName.text = defenceCountryName;
    }

    private ClanfightPartScoreResponse response;

    public ClanfightPartScoreResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelAttackScore.text = Convert.ToString(response.AttackScore);
            labelDefendScore.text = Convert.ToString(response.DefendScore);
            // Name labels take the strings as they are, while numbers go through Convert.ToString.
            labelAttackMaxKillNumName.text = response.AttackMaxKillNumName;
            labelAttackMaxKillNum.text = Convert.ToString(response.AttackMaxKillNum);
            labelDefendMaxKillNumName.text = response.DefendMaxKillNumName;
            labelDefendMaxKillNum.text = Convert.ToString(response.DefendMaxKillNum);
            // One contribution value is shown, not one per side.
            labelContribute.text = Convert.ToString(response.Contribute);
        }
    }
}
