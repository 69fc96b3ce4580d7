/*
 * An enum with no named members; its only ready value is the default, 0.
 */
namespace com.think.scene.fight
{
    public enum CellType
    {
    }
}
