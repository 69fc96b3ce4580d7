/*
 * Message type with an integer General_id and a GeneralName string.
 */
namespace com.think.messages
{
    public class DungeonGeneralModelResponse : MessageBase
    {
        public int General_id { get; set; }
        public string GeneralName { get; set; }
    }
}
