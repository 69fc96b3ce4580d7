/*
 * Reply that gives a container type and a general id as ints.
 */
namespace com.think.messages
{
    public class OrdnanceBagResponse : MessageBase
    {
        public int ContainerType { get; set; }
        public int GeneralId { get; set; }
    }
}
