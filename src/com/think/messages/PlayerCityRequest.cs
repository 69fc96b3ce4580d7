/*
 * City request with two byte fields, Type and ConstructType.
 */
namespace com.think.messages
{
    public class PlayerCityRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte ConstructType { get; set; }
    }
}
