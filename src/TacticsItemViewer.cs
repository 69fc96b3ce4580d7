/*
 * Draws a tactic's pattern as a set of block sprites. The Kind setter shows the object, maps the
 * byte to a TacticsKind, and setKind turns on each sprite whose index fits that kind's pattern.
 */
using UnityEngine;

// 战法图标显示器.
public class TacticsItemViewer : MonoBehaviour
{
	/// 战法显示的状态。
	public enum TacticsKind : byte
	{
		FM = 0,  // 横2-3.
		V = 1,	 // 横2.
		FL = 2,	 // 横3.
		ALL = 3, // 1-9.
		RM = 4,  // 正1.
		RM2 = 5, // 反1.
		F2 = 6,  // 顺2.
		CC = 7,  // 3正.
		CC2 = 8,   // 3反.
		ALL2 = 9,
	}
	
	/// 显示区块，设计如下。
	// 1 2 3
	//	 4 5
	// 6 7 8
	public UISprite[] sprites;
	
	public byte Kind
	{
		set
		{
			Utils.SetActive(gameObject, true);
			
			// 先获得战法类。
			TacticsKind kind = getTacticsKind(value);
			
			// 按指定的类显示战法。
			setKind(kind);
		}
	}
	
	// 获得战法类。
	private TacticsKind getTacticsKind(byte type)
	{
		// Compares the byte with each defined value. A byte with no matching member falls back to
		// CC; for example, 12 gives CC.
		foreach (byte e in System.Enum.GetValues(typeof(TacticsKind)))
		{
			if (e == type)
			{
				return (TacticsKind)System.Enum.Parse(typeof(TacticsKind), System.Enum.GetName(typeof(TacticsKind), type), true);
			}
		}
		return TacticsKind.CC;
	}
	
	// 显示指定类。
	private void setKind(TacticsKind kind)
	{
		switch (kind)
		{
			case TacticsKind.FM: // 横2-3.
				
				// 设置各个区块的显示状态。
				for (int i = 0, imax = sprites.Length; i < imax; i++)
				{
					// FM shows only the sprite at index 7.
					Utils.SetActive(sprites[i].gameObject, (i == 7));
				}
				break;
			case TacticsKind.ALL:
			case TacticsKind.ALL2:
				// 设置各个区块的显示状态。
				for (int i = 0, imax = sprites.Length; i < imax; i++)
				{
					Utils.SetActive(sprites[i].gameObject, true);
				}
				break;
			case TacticsKind.FL: // 横3.
				// 设置各个区块的显示状态。
				for (int i = 0, imax = sprites.Length; i < imax; i++)
				{
					// FL shows the sprites at index 6 and above.
					Utils.SetActive(sprites[i].gameObject, (i >= 6));
				}
				break;
			case TacticsKind.V: // 横2.
				// 设置各个区块的显示状态。
				for (int i = 0, imax = sprites.Length; i < imax; i++)
				{
					// V shows the indices where i % 3 is 1, that is 1, 4 and 7.
					Utils.SetActive(sprites[i].gameObject, ((i % 3) == 1));
				}
				break;
			case TacticsKind.RM: // 正1.
			case TacticsKind.RM2: // 反1.
				// 设置各个区块的显示状态。
				for (int i = 0, imax = sprites.Length; i < imax; i++)
				{
					// RM and RM2 share one pattern: only index 1.
					Utils.SetActive(sprites[i].gameObject, (i == 1));
				}
				break;
			case TacticsKind.F2: // 顺2.
			case TacticsKind.CC: // 3正.
			case TacticsKind.CC2: // 3反.
				// 设置各个区块的显示状态。
				for (int i = 0, imax = sprites.Length; i < imax; i++)
				{
					// F2, CC and CC2 share one pattern: only index 4. ALL2 is drawn like ALL.
					Utils.SetActive(sprites[i].gameObject, (i == 4));
				}
				break;
		}
	}
}
