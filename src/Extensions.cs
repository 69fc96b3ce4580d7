/*
 * Adds extension methods that replace or shift one axis of a Transform's world or local position
 * while keeping the other two axes, plus a Color setter. Each position method builds a new Vector3
 * and assigns it, because position and localPosition are struct properties that cannot be edited
 * in place.
 */
using UnityEngine;

public static class Extensions 
{
	/// <summary>
	/// 设置Xposition
	/// </summary>
	/// <param name="t">The transform.</param>
	/// <param name="newX">New x.</param>
	public static void SetPositionX (this Transform t, float newX)
	{
		t.position = new Vector3 (newX, t.position.y, t.position.z);
	}

	/// <summary>
	/// 设置Y position
	/// </summary>
	/// <param name="t">The transform.</param>
	/// <param name="newY">New y.</param>
	public static void SetPositionY (this Transform t, float newY)
	{
		t.position = new Vector3 (t.position.x, newY, t.position.z);
	}

	/// <summary>
	/// 设置Z position
	/// </summary>
	/// <param name="t">The transform.</param>
	/// <param name="newZ">New z.</param>
	public static void SetPositionZ (this Transform t, float newZ)
	{
		t.position = new Vector3 (t.position.x, t.position.y, newZ);
	}

    /// <summary>
    /// Takes channels on a 0 to 255 scale and stores them on a 0 to 1 scale in the caller's
    /// variable through ref; for example, (255, 128, 0, 255) becomes (1, about 0.502, 0, 1).
    /// </summary>
    public static void SetColor(this ref Color c, float r, float g, float b, float a)
    {
        c = new Color(r / 255f, g / 255f, b / 255f, a / 255f );
    }
    #region local position
   

    public static void SetLocalPositionZ(this Transform t, float newZ)
    {
        t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, newZ);
    }

    public static void SetLocalPositionX(this Transform t, float newX)
    {
        t.localPosition = new Vector3(newX, t.localPosition.y, t.localPosition.z);
    }

    /// <summary>
    /// 设置Yposition
    /// </summary>
    /// <param name="t">The transform.</param>
    /// <param name="newY">New y.</param>
    public static void SetLocalPositionY(this Transform t, float newY)
    {
        t.localPosition = new Vector3(t.localPosition.x, newY, t.localPosition.z);
    }

    public static void AddLocalPositionY(this Transform t, float addY)
    {
        // Adds to the current local Y, so y 2 with addY -0.5 becomes 1.5.
        t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y+addY, t.localPosition.z);
    }

    public static void AddLocalPositionZ(this Transform t, float addZ)
    {
        t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, t.localPosition.z+addZ);
    }

    public static void AddLocalPositionX(this Transform t, float addX)
    {
        t.localPosition = new Vector3(t.localPosition.x+addX, t.localPosition.y, t.localPosition.z);
    }
    
   
    #endregion
}
