// Stands in for NGUI (the Unity UI library): UIRect, UIWidget, UISprite, UILabel, UITexture, UIPanel,
// UIAtlas, UIFont and UISpriteData, as the game's scripts call them. Widgets keep their state; nothing
// is drawn. [SerializeField] marks what copies of a template keep.
using System.Collections.Generic;
using UnityEngine;

/// <summary>What widgets and panels share: an alpha, and left and right anchors.</summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>A point at `relative` of the screen's width, plus some pixels.</summary>
    public class Anchor
    {
        public float relative { get; private set; }
        float _pixels;

        public Anchor(float p_relative) { relative = p_relative; }

        public void Set(float p_relative, float p_pixels)
        {
            relative = p_relative;
            _pixels = p_pixels;
        }

        // In UIRoot pixels, 0 at the screen's centre.
        internal float x { get { return (relative - 0.5f) * Screen.width + _pixels; } }
    }

    public Anchor leftAnchor = new Anchor(0f), rightAnchor = new Anchor(1f);

    public abstract float alpha { get; set; }

    /// <summary>The alpha it is seen with: its own times that of the rect it sits in.</summary>
    public float finalAlpha
    {
        get
        {
            UIRect l_outer = transform.parent == null ? null : transform.parent.GetComponentInParent<UIRect>();
            return l_outer == null ? alpha : l_outer.finalAlpha * alpha;
        }
    }
}

public class UIWidget : UIRect
{
    public enum Pivot { Center, TopLeft, TopRight }

    [SerializeField] Color _color = Color.white;
    [SerializeField] int _width = 100, _height = 100, _depth;

    public Color color { get { return _color; } set { _color = value; } }
    public override float alpha { get { return _color.a; } set { _color.a = value; } }
    public int width { get { return _width; } protected set { _width = value; } }
    public int height { get { return _height; } protected set { _height = value; } }
    public int depth { get { return _depth; } set { _depth = value; } }
    public Pivot pivot { get; set; }

    /// <summary>Active, enabled and not faded out (panels here do not clip).</summary>
    public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }

    // Where the pivot sits in the widget: 0 to 1 from its left, and from its bottom.
    Vector2 PivotPoint() { return pivot == Pivot.Center ? new Vector2(0.5f, 0.5f) : new Vector2(pivot == Pivot.TopLeft ? 0f : 1f, 1f); }

    /// <summary>Stretches the widget between its anchors (anchored to the screen) and puts its pivot there.</summary>
    public void UpdateAnchors()
    {
        float l_left = leftAnchor.x;
        _width = Mathf.RoundToInt(rightAnchor.x - l_left);
        Vector3 l_position = transform.localPosition;
        l_position.x = l_left + PivotPoint().x * _width;
        transform.localPosition = l_position;
    }

    /// <summary>Fits the box collider to the widget.</summary>
    public void ResizeCollider()
    {
        BoxCollider l_box = GetComponent<BoxCollider>();
        if (l_box == null) return;
        Vector2 l_pivot = PivotPoint();
        l_box.center = new Vector3((0.5f - l_pivot.x) * _width, (0.5f - l_pivot.y) * _height, l_box.center.z);
        l_box.size = new Vector3(_width, _height, l_box.size.z);
    }

    /// <summary>Takes the size its content has; only a sprite has one here.</summary>
    public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas _atlas;
    [SerializeField] string _spriteName;

    public UIAtlas atlas { get { return _atlas; } }
    public string spriteName { get { return _spriteName; } set { _spriteName = value; } }

    /// <summary>The atlas's data for the sprite's name; none without an atlas.</summary>
    public UISpriteData GetAtlasSprite() { return _atlas != null ? _atlas.Find(_spriteName) : null; }

    public override void MakePixelPerfect()
    {
        UISpriteData l_data = GetAtlasSprite();
        if (l_data == null) return;
        width = l_data.width;
        height = l_data.height;
    }
}

public class UILabel : UIWidget
{
    [SerializeField] string _text = "";

    public string text { get { return _text; } set { _text = value ?? ""; } }
    public UIFont bitmapFont { get; set; }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
}

public class UIPanel : UIRect
{
    float _alpha = 1f;

    public override float alpha { get { return _alpha; } set { _alpha = Mathf.Clamp01(value); } }
    public int depth { get; set; }
}

public class UISpriteData
{
    public string name;
    public int width, height;
}

/// <summary>A sprite atlas as a plain asset: the names and sizes of its sprites, no texture.</summary>
public class UIAtlas : MonoBehaviour
{
    // A blank atlas (no sprites listed) answers every name with a sprite of this size.
    const int BLANK_SPRITE_SIZE = 128;

    public List<UISpriteData> spriteList { get; } = new List<UISpriteData>();

    internal UISpriteData Find(string p_name)
    {
        if (string.IsNullOrEmpty(p_name)) return null;
        UISpriteData l_data = spriteList.Find(s => s.name == p_name);
        if (l_data != null || spriteList.Count > 0) return l_data;
        return new UISpriteData { name = p_name, width = BLANK_SPRITE_SIZE, height = BLANK_SPRITE_SIZE };
    }
}

/// <summary>A bitmap font as a plain asset; labels only hold it.</summary>
public class UIFont : MonoBehaviour
{
}
