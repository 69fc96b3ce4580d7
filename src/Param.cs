using UnityEngine;
using Think;


/// <summary>
/// Every member is static readonly rather than const, so other assemblies read the values at run
/// time instead of copying them in at compile time. No two int ids below share a value, and most
/// blocks step by ten from a round start (40000, 40010, 40020...).
/// </summary>
public class Param
{
    /// <summary>
    /// All members are static, so code reads them through Param without creating an instance.
    /// </summary>
    public Param()
    {
    }

    /// <summary>
    /// 册封或讨伐。
    /// </summary>
    public static readonly byte CD_TYPE_EXPEDITION_1 = 1;
    /// <summary>
    /// 征收。
    /// </summary>
    public static readonly byte CD_TYPE_COLLECTION_2 = 2;
    /// <summary>
    /// 加速。
    /// </summary>
    public static readonly byte CD_TYPE_RAPID_3 = 3;
    /// <summary>
    /// 训练。
    /// </summary>
    public static readonly byte CD_TYPE_TRAIN_4 = 4;
    /// <summary>
    /// 建设。
    /// </summary>
    public static readonly byte CD_TYPE_BUILD_5 = 5;
    /// <summary>
    /// 补建。
    /// </summary>
    public static readonly byte CD_TYPE_ADD_BUILD_6 = 6;
    /// <summary>
    /// 征兵。
    /// </summary>
    public static readonly byte CD_TYPE_CONSCRIPTION_7 = 7;
    /// <summary>
    /// 免战时间。
    /// </summary>
    public static readonly byte CD_TYPE_PROTECTION_8 = 8;
    /// <summary>
    /// 迁城冷却时间
    /// </summary>
    public static readonly byte CD_TYPE_MIGRATION_9 = 9;
    /// <summary>
    /// 镇守鼓舞
    /// </summary>
    public static readonly byte CD_TYPE_INSPIRE_10 = 10;

    /// <summary>
    /// 武道会冷却
    /// </summary>
    public static readonly byte CD_TYPE_ARENA_11 = 11;

    /// <summary>
    /// SOURCE_ICON and SOURCE_NAME are parallel arrays of 15 entries, and index i in one belongs
    /// with index i in the other. Adding a resource means appending to both at the same index.
    /// Icons repeat: indexes 7 and 11 share "10082", and indexes 12 to 14 share "10078".
    /// </summary>
    public static readonly string[] SOURCE_ICON = new string[] { "10084", "10083", "10080", "10087", "10081", "10075", "10077", "10082", "10085", "10115", "10116", "10082", "10078", "10078", "10078" };

    /// <summary>
    /// Every entry ends in "+", and the order must match SOURCE_ICON.
    /// </summary>
    public static readonly string[] SOURCE_NAME = new string[] {"铜钱+", "元宝+", "军功+", "玉石+", "军令+", "知识+", "粮食+", "龙魂+", "秘笈残页+", "经验+", "将魂+", "功勋+", "兵力+", "积分+", "军牌+"};

    /// <summary>
    /// The award arrays match SOURCE_ICON and SOURCE_NAME except at indexes 13 and 14. There
    /// "11050"/"超级大奖+" and "11051"/"幸运大奖+" take the place of "10078"/"积分+" and "10078"/"军牌+". Both
    /// pairs must keep 15 entries in the same order.
    /// </summary>
    public static readonly string[] SOURCE_ICON_AWARD = new string[] { "10084", "10083", "10080", "10087", "10081", "10075", "10077", "10082", "10085", "10115", "10116", "10082", "10078", "11050", "11051" };

    /// <summary>
    /// Entries 0 to 12 equal SOURCE_NAME, and only the last two differ.
    /// </summary>
    public static readonly string[] SOURCE_NAME_AWARD = new string[] { "铜钱+", "元宝+", "军功+", "玉石+", "军令+", "知识+", "粮食+", "龙魂+", "秘笈残页+", "经验+", "将魂+", "功勋+", "兵力+", "超级大奖+", "幸运大奖+" };

    /// <summary>
    /// 郡股肱名称
    /// </summary>
    public static readonly string[] countyIntroduceName = new string[] { "兖州", "豫州", "司隶", "徐州", "青州", "凉州", "冀州", "雍州", "蛮州","荆州", "幽州", "扬州", "越州","怀州","并州", "益州", "交州","夷洲" , "高句丽", "河西", "西域", "贵霜" };

    /// <summary>
    /// 显示装备强化等级
    /// </summary>
    public static readonly string Item_Intensify_Lv_Icon_By_View = "1071&_1";

    /// <summary>
    /// This is the By_View string without its "_1" tail. For example, "1071&amp;" + "_1" gives
    /// "1071&amp;_1".
    /// </summary>
    public static readonly string Item_Intensify_Lv_Icon_By_Item = "1071&";

    /// <summary>
    /// This is the separator that ends Item_Intensify_Lv_Icon_By_Item and sits inside
    /// Item_Intensify_Lv_Icon_By_View.
    /// </summary>
    public static readonly string Key_1 = "&";

    /// <summary>
    /// 武将列表统帅性
    /// </summary>
    public static readonly int GENERAL_LIST_ITEM_TRAIT1 = 5001;
    /// <summary>
    /// 武将列表武勇性
    /// </summary>
    public static readonly int GENERAL_LIST_ITEM_TRAIT2 = 5002;
    /// <summary>
    /// 武将列表机略性
    /// </summary>
    public static readonly int GENERAL_LIST_ITEM_TRAIT3 = 5003;
    /// <summary>
    /// 武将列表带兵数
    /// </summary>
    public static readonly int GENERAL_LIST_ITEM_TRAIT4 = 5004;
    /// <summary>
    /// 武将列表武将兵种
    /// </summary>
    public static readonly int GENERAL_LIST_ITEM_TRAIT5 = 5005;
    /// <summary>
    /// 武将列表武将兵种克制
    /// </summary>
    public static readonly int GENERAL_LIST_ITEM_TRAIT6 = 5006;

    /// <summary>
    /// 拜访武将统帅性
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT1 = 5101;
    /// <summary>
    /// 拜访武将武勇性
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT2 = 5102;
    /// <summary>
    /// 拜访武将机略性
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT3 = 5103;
    /// <summary>
    /// 拜访武将带兵数
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT4 = 5104;
    /// <summary>
    /// 拜访武将武将兵种
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT5 = 5105;
    /// <summary>
    /// 拜访武将武将兵种克制
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT6 = 5106;
    /// <summary>
    /// 拜访武将忠诚
    /// </summary>
    public static readonly int GENERAL_Recruit_ITEM_TRAIT7 = 5107;

    /// <summary>
    /// 拜访列表武将统帅性
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT1 = 5201;
    /// <summary>
    /// 拜访列表武将武勇性
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT2 = 5202;
    /// <summary>
    /// 拜访列表武将机略性
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT3 = 5203;
    /// <summary>
    /// 拜访列表武将带兵数
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT4 = 5204;
    /// <summary>
    /// 拜访列表武将武将兵种
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT5 = 5205;
    /// <summary>
    /// 拜访列表武将武将兵种克制
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT6 = 5206;
    /// <summary>
    /// 拜访列表武将忠诚
    /// </summary>
    public static readonly int GENERAL_Recruit_LIST_ITEM_TRAIT7 = 5207;


    /// <summary>
    /// 强邓襄野战动画 玩家信息item
    /// </summary>
    public static readonly int BOSS_PLAYER = 10200;
    /// <summary>
    /// 强邓襄野战动画 技能item
    /// </summary>
    public static readonly int BOSS_SKILL = 10210;
    /// <summary>
    /// 强邓襄野战动画 战斗进度item
    /// </summary>
    public static readonly int BOSS_FIGHT = 10220;
    /// <summary>
    /// 强邓襄野战动画 商人话框item
    /// </summary>
    public static readonly int BOSS_BH_FRAME = 10290;

    /// <summary>
    /// 每日盛典考试领取奖励动画
    /// </summary>
    public static readonly int DIALY_BOX_DETAIL = 30000;

    /// <summary>
    /// 外派执勤item
    /// </summary>
    public static readonly int WEIPAI_ITEM_DUIHUAN = 40000;
    /// <summary>
    /// These continue the WEIPAI run one by one, from 40001 to 40006.
    /// </summary>
    public static readonly int WEIPAI_ITEM_HUMT = 40001;
    public static readonly int WEIPAI_ITEM_PACKAGE = 40002;
    public static readonly int WEIPAI_SHANGREN_HUMT = 40003;
    public static readonly int WEIPAI_FIRE_1 = 40004;
    public static readonly int WEIPAI_FIRE_2 = 40005;
    public static readonly int WEIPAI_FIRE_3 = 40006;
    /// <summary>
    /// 40107 falls inside the 40100 block used by MIJI_ITEM and MIJI_GENERAL, not in the 40000 to
    /// 40006 run of the other WEIPAI ids.
    /// </summary>
    public static readonly int WEIPAI_EFFECT = 40107;
    /// <summary>
    /// 内部建设相关itme
    /// </summary>
    public static readonly int PEOPLE_CREATE_ITEM = 40010;
    /// <summary>
    /// These continue the PEOPLE block at 40011 and 40012.
    /// </summary>
    public static readonly int PEOPLE_TRAM_ITEM = 40011;
    public static readonly int PEOPLE_TRAM_MEMBER = 40012;

    /// <summary>
    /// main->武将属性，光效
    /// </summary>
    public static readonly int PLAYER_GENERAL_ATTRIBUT = 40020;
    /// <summary>
    /// 主角信息
    /// </summary>
    public static readonly int PLAYER_INFO = 40021;
    /// <summary>
    /// 主角信息.往下武将表
    /// </summary>
    public static readonly int PLAYER_GENERAL_GUAXIANG = 40022;
    /// <summary>
    /// 武将item
    /// </summary>
    public static readonly int PLAYER_GENERAL_ITEM = 40023;
    /// <summary>
    /// 主角信息->武将属性
    /// </summary>
    public static readonly int PLAYER_GENERAL_JUNPAI = 40024;

    /// <summary>
    /// 主角信息 对比
    /// </summary>
    public static readonly int PLAYER_GENERAL_DUIBI = 40025;


    /// <summary>
    /// 包裹
    /// </summary>
    public static readonly int PACKAGE_ITEM = 40030;


    ///<summary>
    /// 聊天好友界面
    /// </summary>
    public static readonly int CHAT_FRIEND_VIEW = 40040;
    /// <summary>
    /// 聊天好友选择界面
    /// </summary>
    public static readonly int CHAT_FRIEND_ITEM = 40041;
    /// <summary>
    /// 聊天我的文本
    /// </summary>
    public static readonly int CHAT_FRIEND_ITEM_C_ME = 40042;
    /// <summary>
    /// 聊天朋友文本
    /// </summary>
    public static readonly int CHAT_FRIEND_ITEM_C_FIREND = 40043;

    /// <summary>
    /// 试炼界面itme
    /// </summary>
    public static readonly int SHiLIAN_ITEM = 40050;
    /// <summary>
    /// 试炼界面动画itme
    /// </summary>
    public static readonly int SHiLIAN_ITEM_ANI = 40051;

    /// <summary>
    /// 武林大会item
    /// </summary>
    public static readonly int KINGWAR_PLAYER_FIGHTLOG = 40070;
    /// <summary>
    /// The name suffixes fall (16, 08, 04, 02) while the ids rise from 40071 to 40074.
    /// </summary>
    public static readonly int KINGWAR_RANK_ITEM_16 = 40071;
    public static readonly int KINGWAR_RANK_ITEM_08 = 40072;
    public static readonly int KINGWAR_RANK_ITEM_04 = 40073;
    public static readonly int KINGWAR_RANK_ITEM_02 = 40074;

    /// <summary>
    /// 排行item
    /// </summary>
    public static readonly int RANK_ITEM = 40080;
    /// <summary>
    /// RANK_ITEM is 40080, and these two fill 40081 and 40082.
    /// </summary>
    public static readonly int RANK_SKILL_ITEM = 40082;
    /// <summary>
    /// Declaration order does not follow value order here: 40082 is declared before 40081.
    /// </summary>
    public static readonly int RANK_LIST_DETAIL_ITEM = 40081;

    /// <summary>
    /// 委任item
    /// </summary>
    public static readonly int INVESTIURE_ITEM = 40090;

    /// <summary>
    /// 秘籍item
    /// </summary>
    public static readonly int MIJI_ITEM = 40100;
    /// <summary>
    /// MIJI_GENERAL is the next id after MIJI_ITEM (40100).
    /// </summary>
    public static readonly int MIJI_GENERAL = 40101;

    /// <summary>
    /// 副本item
    /// </summary>
    public static readonly int DUNGEON_POINTITEM = 40120;
    /// <summary>
    /// DUNGEON_GENERAL is the next id after DUNGEON_POINTITEM (40120).
    /// </summary>
    public static readonly int DUNGEON_GENERAL = 40121;

    /// <summary>
    /// 地图奖励item
    /// </summary>
    public static readonly int REWARD_BOX_ENTER = 40130;

    /// <summary>
    /// 演武场武将item
    /// </summary>
    public static readonly int FIGHT_RESULT_ITEM = 40140;
    /// <summary>
    /// Together with FIGHT_RESULT_ITEM these run without gaps from 40140 to 40144.
    /// </summary>
    public static readonly int FIGHT_RESULT_QUESTION = 40141;
    public static readonly int FIGHT_RESULT_HELP = 40142;
    public static readonly int FIGHT_RESULT_PLUNDER = 40143;
    public static readonly int FIGHT_RESULT_RAIDERS = 40144;

    /// <summary>
    /// 掠夺
    /// </summary>
    public static readonly int PLUNDER_BANNER = 40150;
    /// <summary>
    /// PLUNDER_FIREn = 40150 + n, so FIRE3 is 40153.
    /// </summary>
    public static readonly int PLUNDER_FIRE1 = 40151;
    public static readonly int PLUNDER_FIRE2 = 40152;
    public static readonly int PLUNDER_FIRE3 = 40153;
    /// <summary>
    /// This skips 40154 to 40156 and jumps to 40157 after the three fire ids.
    /// </summary>
    public static readonly int PLUNDER_BANNER_UPGRADE = 40157;
    

    /// <summary>
    /// 城池详情item
    /// </summary>
    public static readonly int CONQUER_CITY_GENERAL = 40160;
    /// <summary>
    /// CONQUER_CITY_ADVISER is the next id after CONQUER_CITY_GENERAL (40160).
    /// </summary>
    public static readonly int CONQUER_CITY_ADVISER = 40161;

    /// <summary>
    /// 将领光效
    /// </summary>
    public static readonly int GeneralShine1 = 40171;
    /// <summary>
    /// This block starts at 40171, not at a round 40170.
    /// </summary>
    public static readonly int GeneralShine2 = 40172;

    /// <summary>
    /// 天将item
    /// </summary>
    public static readonly int GENERAL_STAR_LIST = 40200;
    /// <summary>
    /// GENERAL_STAR_LIST is 40200, and these continue from 40201.
    /// </summary>
    public static readonly int GENERAL_STAR_ITEM = 40201;
    public static readonly int GENERAL_STAR_SOLIDER_UPGRADE = 40202;
    /// <summary>
    /// GENERAL_STAR_SYNTHESIS_n = 40202 + n, so SYNTHESIS_3 is 40205.
    /// </summary>
    public static readonly int GENERAL_STAR_SYNTHESIS_1 = 40203;
    public static readonly int GENERAL_STAR_SYNTHESIS_2 = 40204;
    public static readonly int GENERAL_STAR_SYNTHESIS_3 = 40205;

    /// <summary>
    /// 传承
    /// </summary>
    public static readonly int INHERITANCE_ANIMATION = 42000;

    /// <summary>
    /// This is the only id in the 50000 range in this file.
    /// </summary>
    public static readonly int GENERAL_TALK = 50000;

    ///////////////////////////////////////////////////////////////////////国战相关item

    /// <summary>
    /// 国战入口
    /// </summary>
    public static readonly int COUNTRY_ENTRANCE = 71000;
    /// <summary>
    /// 国战详情
    /// </summary>
    public static readonly int COUNTRY_DETAIL = 71001;
    /// <summary>
    /// 国战详情2
    /// </summary>
    public static readonly int COUNTRY_DETAIL2 = 71002;
    /// <summary>
    /// 国战菜单
    /// </summary>
    public static readonly int COUNTRY_MENU = 71003;
    /// <summary>
    /// 国战输入框
    /// </summary>
    public static readonly int COUNTRY_INPUT = 71004;
    /// <summary>
    /// 国战职位详细
    /// </summary>
    public static readonly int COUNTRY_OFFICER_TIP = 71005;
    /// <summary>
    /// 国战职位任命
    /// </summary>
    public static readonly int COUNTRY_OFFICER_ANNOUNCEMENT = 71006;
    /// <summary>
    /// 国战职位任命2
    /// </summary>
    public static readonly int COUNTRY_OFFICER_ANNOUNCEMENT2 = 71007;
    /// <summary>
    /// 国战职位科技
    /// </summary>
    public static readonly int COUNTRY_OFFICER_TECHNOLOGY = 71008;
    /// <summary>
    /// 国战职位科技item
    /// </summary>
    public static readonly int COUNTRY_OFFICER_TECHNOLOGY_ITEM = 71009;
    /// <summary>
    /// 国战职位功绩
    /// </summary>
    public static readonly int COUNTRY_OFFICER_CONTRIBUTION = 71010;
    /// <summary>
    /// 国战职位功绩item
    /// </summary>
    public static readonly int COUNTRY_OFFICER_CONTRIBUTION_ITEM = 71011;
    /// <summary>
    /// 国战职位商店
    /// </summary>
    public static readonly int COUNTRY_OFFICER_STORE = 71012;
    /// <summary>
    /// 国战职位商店item
    /// </summary>
    public static readonly int COUNTRY_OFFICER_STORE_ITEM = 71013;

    /// <summary>
    /// 国选player
    /// </summary>
    public static readonly int COUNTRY_ELECTION_PLAYER = 71015;
    /// <summary>
    /// 国选动画
    /// </summary>
    public static readonly int COUNTRY_ELECTION_ANI = 71016;

    ///////////////////////////////////////////////////////////////////////国战战场item

    /// <summary>
    /// 国战战场跳出物品栏详情
    /// </summary>
    public static readonly int COUNTRY_FIGHT_BUFF_DETAIL = 72000;
    /// <summary>
    /// 国战战场跳出阵营栏详情
    /// </summary>
    public static readonly int COUNTRY_FIGHT_CAMPSITE_DETAIL = 72001;
    /// <summary>
    /// 国战战场国内武将排名
    /// </summary>
    public static readonly int COUNTRY_FIGHT_RANK1 = 72002;
    /// <summary>
    /// 国战战场世界个人武将排名
    /// </summary>
    public static readonly int COUNTRY_FIGHT_RANK2 = 72003;
    /// <summary>
    /// 国战战场战场详情
    /// </summary>
    public static readonly int COUNTRY_FIGHT_INFO = 72004;
    /// <summary>
    /// 国战战场公告
    /// </summary>
    public static readonly int COUNTRY_FIGHT_NOTICE = 72005;
    /// <summary>
    /// 国战战场全地图buff图标
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MAIN_BUFF_ITEM = 72006;
    /// <summary>
    /// 国战战场主菜单左
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MAIN_MENU_LEFT = 72007;
    /// <summary>
    /// 国战战场主菜单右
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MAIN_MENU_RIGHT = 72008;
    /// <summary>
    /// 国战战场玩家头像1
    /// </summary>
    public static readonly int COUNTRY_FIGHT_PLAYER_HEAD1 = 72009;
    /// <summary>
    /// 国战战场玩家头像2
    /// </summary>
    public static readonly int COUNTRY_FIGHT_PLAYER_HEAD2 = 72010;
    /// <summary>
    /// 国战战场玩家头像3
    /// </summary>
    public static readonly int COUNTRY_FIGHT_PLAYER_HEAD3 = 72011;
    /// <summary>
    /// 国战战场玩家头像4
    /// </summary>
    public static readonly int COUNTRY_FIGHT_PLAYER_HEAD4 = 72012;

    /// <summary>
    /// 国战战场玩家技能攻方上
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_ATTACK_UP = 72020;
    /// <summary>
    /// 国战战场玩家技能攻方下
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_ATTACK_DOWN = 72021;
    /// <summary>
    /// 国战战场玩家技能攻方左
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_ATTACK_LEFT = 72022;
    /// <summary>
    /// 国战战场玩家技能攻方右
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_ATTACK_RIGHT = 72023;
    /// <summary>
    /// 国战战场玩家技能攻方上
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_BATTACK_UP = 72024;
    /// <summary>
    /// 国战战场玩家技能攻方下
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_BATTACK_DOWN = 72025;
    /// <summary>
    /// 国战战场玩家技能攻方左
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_BATTACK_LEFT = 72026;
    /// <summary>
    /// 国战战场玩家技能攻方右
    /// </summary>
    public static readonly int COUNTRY_FIGHT_SKILL_BATTACK_RIGHT = 72027;

    /// <summary>
    /// 国战战场玩家请求移动ui上
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MOVE_EFFECT_UP = 72028;
    /// <summary>
    /// 国战战场玩家请求移动ui下
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MOVE_EFFECT_DOWN = 72029;
    /// <summary>
    /// 国战战场玩家请求移动ui左
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MOVE_EFFECT_LEFT = 72030;
    /// <summary>
    /// 国战战场玩家请求移动ui右
    /// </summary>
    public static readonly int COUNTRY_FIGHT_MOVE_EFFECT_RIGHT = 72031;

    /// <summary>
    /// 国战战场据点战斗
    /// </summary>
    public static readonly int COUNTRY_FIGHT_POINT_ATTACK = 72032;
    /// <summary>
    /// 国战战场据点防守
    /// </summary>
    public static readonly int COUNTRY_FIGHT_POINT_DEFENCE = 72033;

    /// <summary>
    /// 国战战场据点tip
    /// </summary>
    public static readonly int COUNTRY_FIGHT_POINT_TIP = 72034;

    /// <summary>
    /// 72035 is the last id in the run that starts at COUNTRY_FIGHT_SKILL_ATTACK_UP (72020). The
    /// banners start a new group at 72040.
    /// </summary>
    public static readonly int COUNTRY_FIGHT_GONGXIAN = 72035;

    /// <summary>
    /// The three banners are 72040, 72041 and 72042, in the order WEI, SHU, WU.
    /// </summary>
    public static readonly int COUNTRY_FIGHT_NOTICE_BANNER_WEI = 72040;
    public static readonly int COUNTRY_FIGHT_NOTICE_BANNER_SHU = 72041;
    public static readonly int COUNTRY_FIGHT_NOTICE_BANNER_WU = 72042;
    /// <summary>
    /// The two point-fire ids follow the banners at 72043 and 72044.
    /// </summary>
    public static readonly int COUNTRY_FIGHT_POINT_FIRE1 = 72043;
    public static readonly int COUNTRY_FIGHT_POINT_FIRE2 = 72044;
    public static readonly int COUNTRY_FIGHT_PROTECT_Effect = 72045;

    /// <summary>
    /// This follows PROTECT_Effect (72045) directly.
    /// </summary>
    public static readonly int COUNTRY_FIGHT_CITY_ATTACK = 72046;

    /// <summary>
    /// 郡雄列表公告按鈕
    /// </summary>
    public static readonly int COUNTRY_NOTICE_BUTTON = 72061;

    /// <summary>
    /// These ids are strings, unlike the int ids around them, so they compare as text. 21029 to
    /// 21031 run in order from first to third.
    /// </summary>
    public static readonly string BATTLE_CROSS_CUP_1ST = "21029";       //跨服杯第一集训令
    public static readonly string BATTLE_CROSS_CUP_2ND = "21030";       //跨服杯第二集训令
    public static readonly string BATTLE_CROSS_CUP_3RD = "21031";       //跨服杯第三集训令

    /// <summary>
    /// 关卡第1~3章的机密要点提示of tips切换
    /// </summary>
    public static readonly int OTHER_Tip1 = 41000;
    /// <summary>
    /// 关卡第4~6章的机密要点提示of tips切换
    /// </summary>
    public static readonly int OTHER_Tip2 = 41001;
    /// <summary>
    /// 关卡第7~9章的机密要点提示of tips切换
    /// </summary>
    public static readonly int OTHER_Tip3 = 41002;
    /// <summary>
    /// 关卡第10~12章的机密要点提示of tips切换
    /// </summary>
    public static readonly int OTHER_Tip4 = 41003;
    /// <summary>
    /// 关卡第13~15章的机密要点提示of tips切换
    /// </summary>
    public static readonly int OTHER_Tip5 = 41004;

    /// <summary>
    /// These continue the OTHER_Tip run directly: 41005 to 41007 follow OTHER_Tip5 at 41004.
    /// </summary>
    public static readonly int OTHER_TipCountry = 41005;
    public static readonly int OTHER_TipCountry2 = 41006;
    public static readonly int OTHER_TipCountry3 = 41007;

    /// 乱舞无双、专属装备 装备id
    public static readonly int ExclusiveEquipment1 = 72056;   //刀 如意
    /// <summary>
    /// These equipment ids share the 72000 range with the country-fight ids. ExclusiveEquipmentN =
    /// 72055 + N, so N = 4 gives 72059.
    /// </summary>
    public static readonly int ExclusiveEquipment2 = 72057;   //枪 银闪
    public static readonly int ExclusiveEquipment3 = 72058;   //弓 幻影
    public static readonly int ExclusiveEquipment4 = 72059;   //魔杖 叮叮

    /// <summary>
    /// 72060 sits between ExclusiveEquipment4 (72059) and COUNTRY_NOTICE_BUTTON (72061).
    /// </summary>
    public static readonly int MoraItem = 72060;
}
