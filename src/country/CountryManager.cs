/*
 * One shared instance holds the CountryInstance event, which only CountryManager's own code can
 * raise.
 */
namespace country
{
    /// <summary>
    /// 国家信息的接收者们：国家界面登记，收到国家信息时通知。
    /// </summary>
    public class CountryManager
    {
        private CountryManager() { }

        public static readonly CountryManager instance = new CountryManager();

        public event CountryDelegate CountryInstance;
    }
}
