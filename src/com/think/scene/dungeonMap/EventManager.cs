/*
 * A single shared instance hands out a fixed array of six icon names.
 */
namespace com.think.scene.dungeonMap
{
    /// <summary>
    /// 副本事件：骰子各面的图标。
    /// </summary>
    public class EventManager
    {
        private EventManager() { }

        public static readonly EventManager instance = new EventManager();

        private readonly string[] diceIcons = { "dice1", "dice2", "dice3", "dice4", "dice5", "dice6" };

        public string[] GetDiceIcon
        {
            // Returns the array itself, not a copy, so a caller writing into it changes what every
            // later caller sees.
            get { return diceIcons; }
        }
    }
}
