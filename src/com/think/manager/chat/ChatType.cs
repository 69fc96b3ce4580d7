/*
 * Chat channel numbers compared with ChatResponse.ChatType; GUILD is another name for Country (2).
 */
namespace com.think.manager.chat
{
    public enum ChatType : byte
    {
        World = 1,
        Country = 2,
        Private = 3,
        BroadCast = 4,
        BroadcastMsg = 5,
        GUILD = Country
    }
}
