/*
 * Scales the UISprite's local x and y by the screen size factor when they equal the design
 * resolution, and leaves other sizes and z untouched.
 */
using UnityEngine;
using com.galralio.resolution;

public class ResolutionSpriteHelp : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
    {
        float size = ResolutionManager.Instance.GetSize( ResolutionAdapter.isFullScreen );  //主场景或者登录场景设置的大小
        Vector2 t = ResolutionAdapter.RESOLUTION;
        UISprite sprite;
        sprite = GetComponent<UISprite>();
        if (sprite == null)
        {
            Debug.LogError(this.gameObject.name);
            return;
        }
        Vector2 localScale = sprite.transform.localScale;
        if (Mathf.Approximately(localScale.x, t.x) &&
            Mathf.Approximately(localScale.y, t.y))
        {
            // Example: size 0.9 turns 1280x800 into 1152x720.
            localScale *= size;
            sprite.transform.localScale = new Vector3(localScale.x, localScale.y, sprite.transform.localScale.z);
        }
	}
}
