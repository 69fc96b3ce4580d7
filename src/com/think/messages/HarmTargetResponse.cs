/*
 * Message with one I32 field, TargetObjectID, at wire id 1.
 */
namespace com.think.messages
{
    public class HarmTargetResponse : MessageBase
    {
        public int TargetObjectID { get; set; }
    }
}
