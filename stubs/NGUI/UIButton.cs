// Stands in for NGUI (the Unity UI library): UIButton, UIProgressBar, UISlider, UIGrid, UIScrollView,
// SpringPanel and UICenterOnChild, with NGUI 3.x signatures. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	[SerializeField] string mNormalSprite;
	UISprite mSprite;
	bool mInitDone = false;

	/// <summary>A button is enabled while its collider is (or, with none, while it is enabled).</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			Init();
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetSprite(value ? mNormalSprite : disabledSprite);
		}
	}

	public string normalSprite
	{
		get { Init(); return mNormalSprite; }
		set
		{
			Init();
			mNormalSprite = value;
			if (isEnabled) SetSprite(value);
		}
	}

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		mSprite = GetComponent<UISprite>();
		if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
	}

	void SetSprite(string sp)
	{
		if (mSprite != null && !string.IsNullOrEmpty(sp)) mSprite.spriteName = sp;
	}

	protected virtual void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] protected float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar
{
}

/// <summary>Lays its children out in one row, a cell apart, when it starts.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	void Start() { Reposition(); }

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			t.localPosition = new Vector3(i * cellWidth, 0f, t.localPosition.z);
		}
	}
}

/// <summary>A view whose content moves by moving the view's own transform, as NGUI's does.</summary>
public class UIScrollView : MonoBehaviour
{
	Vector3 mStart;
	bool mStartKnown = false;

	/// <summary>Back to where it was laid out: the start of its content.</summary>
	public void ResetPosition()
	{
		if (!mStartKnown)
		{
			mStartKnown = true;
			mStart = transform.localPosition;
		}
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		transform.localPosition = mStart;
	}

	/// <summary>NGUI brings its scroll bars up to date here; the stand-in has none.</summary>
	public void UpdatePosition() { }
}

/// <summary>Springs a panel's local position to a target, in real time.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Vector3 after = Vector3.Lerp(transform.localPosition, target, 1f - Mathf.Exp(-strength * Time.unscaledDeltaTime));
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
	}

	static public SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>On a scroll view's content: brings a child to the view's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	/// <summary>Springs the scroll view above sideways until the target is at its centre.</summary>
	public void CenterOn(Transform target)
	{
		Transform view = transform;
		while (view.GetComponent<UIScrollView>() == null) view = view.parent;
		float x = 0f;
		for (Transform t = target; t != view; t = t.parent) x += t.localPosition.x;
		Vector3 pos = view.localPosition;
		pos.x = -x;
		SpringPanel.Begin(view.gameObject, pos, springStrength);
	}
}
