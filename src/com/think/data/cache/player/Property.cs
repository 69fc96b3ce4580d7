/*
 * One-byte property codes, numbered by declaration order starting from user_id at 0.
 */
namespace com.think.data.cache.player
{
    /// <summary>
    /// 玩家属性，值即服务器的属性编号（UpdatePlayerAttributeResponse.Attribute_id）。
    /// </summary>
    public enum Property : byte
    {
        /// <summary>
        /// There are 40 members, so maxFocusOnNum is 39. Adding or moving a member in the middle
        /// shifts every later code away from the server's numbering.
        /// </summary>
        user_id = 0,
        user_long_id,
        userName,
        icon,
        playerLevel,
        exp,
        expNextLevel,
        vipLvl,
        vip_quest_id,
        gold,
        pay_gold,
        money,
        SilverIngot,
        food,
        maxFood,
        token,
        maxTokenNum,
        exploit,
        feat,
        clan,
        clan_office,
        officer_name,
        area,
        population,
        game_year,
        fight_capacity,
        initiative,
        recruit_money,
        recruitGeneralSize,
        general_soul,
        ordnance_fragments,
        train_book_gold,
        roll_num,
        roll_refresh_num,
        qiao_dao_num,
        challenge_num,
        Xingyun,
        fansNum,
        focusOnNum,
        maxFocusOnNum
    }
}
