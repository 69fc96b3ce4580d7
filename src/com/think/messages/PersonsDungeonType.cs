/*
 * Named dungeon actions numbered 1 to 9; no member is 0, so default(PersonsDungeonType) matches
 * none of them.
 */
namespace com.think.messages
{
    public enum PersonsDungeonType
    {
        DUNGEON_INFO = 1,
        CREATE_DUNGEON = 2,
        JOIN = 3,
        INVITE = 4,
        INVITE_DROP = 5,
        INVITE_DROP_OUT = 6,
        INVITE_DROP_OTHERS = 7,
        DO_DUNGEON = 8,
        PROPLE_OFFLINE = 9
    }
}
