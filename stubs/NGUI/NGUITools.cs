// Stands in for NGUI (the Unity UI library): NGUITools, BetterList, EventDelegate, Localization,
// UIRoot, UICamera and UIEventListener, with NGUI 3.x signatures. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

static public class NGUITools
{
	/// <summary>The volume sounds play at: 1 until set; AudioManager sets it at start and on mute.</summary>
	static public float soundVolume { get; set; } = 1f;

	/// <summary>A random integer from min to max, both included.</summary>
	static public int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return UnityEngine.Random.Range(min, max + 1);
	}

	static public T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go.AddComponent<T>();
	}

	static public void SetChildLayer(Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}

	static public bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	static public void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state) Activate(go.transform);
		else go.SetActive(false);
	}

	/// <summary>
	/// As NGUI: a tree whose children are all off was switched off whole, so it comes back whole.
	/// </summary>
	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; ++i)
			if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; ++i)
			Activate(t.GetChild(i));
	}
}

public class BetterList<T>
{
	public T[] buffer;
	public int size = 0;

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; ++i) yield return buffer[i];
	}

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length) System.Array.Resize(ref buffer, Mathf.Max(size << 1, 32));
		buffer[size++] = item;
	}
}

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>Runs each delegate of the list; a callback may change the list meanwhile.</summary>
	static public void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
			if (del != null) del.Execute();
	}

	/// <summary>Makes the callback the list's only delegate.</summary>
	static public EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}
}

/// <summary>Texts by key from Resources/Localization.csv, lines of KEY,English.</summary>
static public class Localization
{
	static Dictionary<string, string> mDictionary;

	/// <summary>The text of the key; an unknown key is its own text.</summary>
	static public string Get(string key)
	{
		if (string.IsNullOrEmpty(key)) return null;
		if (mDictionary == null) Load();
		string val;
		return (mDictionary != null && mDictionary.TryGetValue(key, out val)) ? val : key;
	}

	static void Load()
	{
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null) return;
		mDictionary = new Dictionary<string, string>();
		foreach (string line in asset.text.Split('\n'))
		{
			int comma = line.IndexOf(',');
			if (comma < 1) continue;
			string val = line.Substring(comma + 1).TrimEnd('\r');
			// A quoted text may hold commas; "" inside it is one quote.
			if (val.Length > 1 && val[0] == '"' && val[val.Length - 1] == '"')
				val = val.Substring(1, val.Length - 2).Replace("\"\"", "\"");
			mDictionary[line.Substring(0, comma).Trim()] = val.Replace("\\n", "\n");
		}
	}
}

public class UIRoot : MonoBehaviour
{
	static public List<UIRoot> list = new List<UIRoot>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	/// <summary>Sends the message to every object under every active root.</summary>
	static public void Broadcast(string funcName)
	{
		foreach (UIRoot root in list.ToArray())
			if (root != null) root.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// A tap on the object, delivered as NGUI's event system delivers one: the OnClick message, which
	/// its UIEventListener and UIButton answer. Only an active object whose collider (if it has one)
	/// is enabled can be tapped; the answer says whether it was.
	/// </summary>
	static public bool Tap(GameObject target)
	{
		if (target == null || !target.activeInHierarchy) return false;
		Collider col = target.GetComponent<Collider>();
		if (col != null && !col.enabled) return false;
		target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
