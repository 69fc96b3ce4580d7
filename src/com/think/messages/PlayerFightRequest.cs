/*
 * Fight request naming one user by its int User_id.
 */
namespace com.think.messages
{
    public class PlayerFightRequest : MessageBase
    {
        public int User_id { get; set; }
    }
}
