// Stand-in for the NGUI plug-in: widgets (labels, sprites, textures), atlases, fonts, panels and the UI root.
using System;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public Color color = Color.white;
    public int depth;
    public Pivot pivot = Pivot.Center;

    public float alpha
    {
        get { return color.a; }
        set
        {
            Color c = color;
            c.a = value;
            color = c;
        }
    }

    public virtual Material material { get; set; }

    // Size in the widget's own units (NGUI 2 sizes a widget by its transform's scale).
    public virtual Vector2 relativeSize
    {
        get { return Vector2.one; }
    }

    // There is no art, so a widget keeps the size it has.
    public virtual void MakePixelPerfect()
    {
    }
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline
    }

    public string text = string.Empty;
    // NonSerialized: prefab stand-ins leave it empty, as a new NGUI component does.
    [NonSerialized]
    public UIFont font;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;

    // Columns and lines of the printed text, one unit to a character.
    public override Vector2 relativeSize
    {
        get
        {
            if (string.IsNullOrEmpty(text))
            {
                return Vector2.zero;
            }
            string[] lines = text.Split('\n');
            int width = 0;
            foreach (string line in lines)
            {
                width = Math.Max(width, line.Length);
            }
            return new Vector2(width, lines.Length);
        }
    }
}

public class UISprite : UIWidget
{
    [NonSerialized]
    public UIAtlas atlas;
    public string spriteName = string.Empty;
    public float fillAmount = 1f;
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
    public Texture mainTexture
    {
        get { return material != null ? material.mainTexture : null; }
    }
}

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
}

public class UIRoot : MonoBehaviour
{
}
