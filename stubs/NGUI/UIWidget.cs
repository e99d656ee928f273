// Stands in for NGUI (the Unity UI library): UIRect, UIWidget, UISprite, UILabel, UITexture, UIPanel,
// UIAtlas, UIFont and UISpriteData, with NGUI 3.x signatures. Widgets keep their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }

	/// <summary>The alpha it is seen with: its own times that of the rect it sits in.</summary>
	public float finalAlpha
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect parent = t.GetComponent<UIRect>();
				if (parent != null) return parent.finalAlpha * alpha;
			}
			return alpha;
		}
	}

	/// <summary>
	/// Puts a widget between its left and right anchors: each a point at `relative` of the screen's
	/// width plus `absolute` pixels (the stand-in anchors to the screen, in UIRoot pixels centred on 0).
	/// </summary>
	public void UpdateAnchors()
	{
		UIWidget w = this as UIWidget;
		if (w == null) return;
		float left = (leftAnchor.relative - 0.5f) * Screen.width + leftAnchor.absolute;
		float right = (rightAnchor.relative - 0.5f) * Screen.width + rightAnchor.absolute;
		w.width = Mathf.RoundToInt(right - left);
		Vector3 pos = transform.localPosition;
		pos.x = left + w.pivotOffset.x * w.width;
		transform.localPosition = pos;
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft = 0, TopRight = 2, Center = 4 }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

	/// <summary>Where the pivot sits in the rect: 0 left/bottom, 1 right/top.</summary>
	public Vector2 pivotOffset
	{
		get { int p = (int)mPivot; return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f); }
	}

	/// <summary>Active, enabled and not faded out (panels here do not clip).</summary>
	public bool isVisible
	{
		get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; }
	}

	/// <summary>Fits the box collider to the widget's rect.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector2 po = pivotOffset;
		box.center = new Vector3((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight, box.center.z);
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}

	/// <summary>Snapping to whole pixels only changes the drawing, which the stand-in has none of.</summary>
	public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Takes the size of its sprite in the atlas.</summary>
	public override void MakePixelPerfect()
	{
		UISpriteData sp = GetAtlasSprite();
		if (sp == null) return;
		width = sp.width;
		height = sp.height;
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
}

[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
}

/// <summary>A sprite atlas as a plain asset: the names and sizes of its sprites, no texture.</summary>
public class UIAtlas : MonoBehaviour
{
	// A blank atlas (no sprite list) answers every name with a sprite of this size.
	const int BLANK_SPRITE_SIZE = 128;

	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sp in mSprites)
			if (sp.name == name) return sp;
		if (mSprites.Count > 0) return null;
		UISpriteData blank = new UISpriteData();
		blank.name = name;
		blank.width = BLANK_SPRITE_SIZE;
		blank.height = BLANK_SPRITE_SIZE;
		return blank;
	}
}

/// <summary>A bitmap font as a plain asset; labels only hold it.</summary>
public class UIFont : MonoBehaviour
{
}
