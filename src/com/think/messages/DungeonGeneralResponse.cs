/*
 * Wraps one nested DungeonGeneralModelResponse, which reads null until assigned.
 */
namespace com.think.messages
{
    public class DungeonGeneralResponse : MessageBase
    {
        public DungeonGeneralModelResponse DungeonGeneralModelResponse { get; set; }
    }
}
