// Stands in for NGUI (the Unity UI library): NGUITools, BetterList, EventDelegate, Localization,
// UIRoot, UICamera and UIEventListener, as the game's scripts call them. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>The volume sounds play at: 1 until set; AudioManager sets it at start and on mute.</summary>
    public static float soundVolume { get; set; } = 1f;

    /// <summary>A random integer from p_min to p_max, both included.</summary>
    public static int RandomRange(int p_min, int p_max) { return UnityEngine.Random.Range(p_min, p_max + 1); }

    /// <summary>A new object with a T, at the parent's origin and on its layer.</summary>
    public static T AddChild<T>(GameObject p_parent) where T : Component
    {
        GameObject l_go = new GameObject(typeof(T).Name);
        l_go.transform.SetParent(p_parent.transform, false);
        l_go.layer = p_parent.layer;
        return l_go.AddComponent<T>();
    }

    /// <summary>Puts everything under p_t (not p_t itself) on the layer.</summary>
    public static void SetChildLayer(Transform p_t, int p_layer)
    {
        foreach (Transform l_child in p_t)
        {
            l_child.gameObject.layer = p_layer;
            SetChildLayer(l_child, p_layer);
        }
    }

    public static bool GetActive(GameObject p_go) { return p_go != null && p_go.activeInHierarchy; }

    /// <summary>
    /// The screens switch their groups with this (MainScreenController, LoadingScreenController, the
    /// level over screens): a group whose children are all off was switched off whole, so it comes back whole.
    /// </summary>
    public static void SetActive(GameObject p_go, bool p_on)
    {
        if (p_go == null) return;
        p_go.SetActive(p_on);
        if (!p_on) return;
        foreach (Transform l_child in p_go.transform)
            if (l_child.gameObject.activeSelf) return;
        foreach (Transform l_child in p_go.transform) SetActive(l_child.gameObject, true);
    }
}

public class BetterList<T>
{
    readonly List<T> _items = new List<T>();

    public void Add(T p_item) { _items.Add(p_item); }
    public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
}

/// <summary>A callback kept in a list: a button's onClick, a tween's onFinished.</summary>
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    public EventDelegate(Callback p_callback) { _callback = p_callback; }

    /// <summary>Runs each callback of the list; one may change the list meanwhile.</summary>
    internal static void RunAll(List<EventDelegate> p_list)
    {
        foreach (EventDelegate l_del in p_list.ToArray())
            if (l_del != null && l_del._callback != null) l_del._callback();
    }
}

/// <summary>Texts by key from Resources/Localization.csv, lines of KEY,English.</summary>
public static class Localization
{
    static Dictionary<string, string> s_texts;

    /// <summary>The text of the key; an unknown key is its own text.</summary>
    public static string Get(string p_key)
    {
        if (string.IsNullOrEmpty(p_key)) return null;
        if (s_texts == null) s_texts = Load();
        string l_text;
        return s_texts != null && s_texts.TryGetValue(p_key, out l_text) ? l_text : p_key;
    }

    static Dictionary<string, string> Load()
    {
        TextAsset l_csv = Resources.Load("Localization") as TextAsset;
        if (l_csv == null) return null;
        Dictionary<string, string> l_texts = new Dictionary<string, string>();
        foreach (string l_line in l_csv.text.Split('\n'))
        {
            int l_comma = l_line.IndexOf(',');
            if (l_comma < 1) continue;
            string l_text = l_line.Substring(l_comma + 1).TrimEnd('\r');
            // A quoted text may hold commas; "" inside it is one quote.
            if (l_text.Length > 1 && l_text[0] == '"' && l_text[l_text.Length - 1] == '"')
                l_text = l_text.Substring(1, l_text.Length - 2).Replace("\"\"", "\"");
            l_texts[l_line.Substring(0, l_comma).Trim()] = l_text.Replace("\\n", "\n");
        }
        return l_texts;
    }
}

public class UIRoot : MonoBehaviour
{
    static readonly List<UIRoot> s_active = new List<UIRoot>();

    void OnEnable() { s_active.Add(this); }
    void OnDisable() { s_active.Remove(this); }

    /// <summary>Sends the message to every object under every active root.</summary>
    public static void Broadcast(string p_message)
    {
        foreach (UIRoot l_root in s_active.ToArray())
            if (l_root != null) l_root.BroadcastMessage(p_message, SendMessageOptions.DontRequireReceiver);
    }
}

public static class UICamera
{
    /// <summary>
    /// A tap: the OnClick message, which the object's UIEventListener and UIButton answer. Only an active
    /// object whose collider (if any) is enabled takes it; the answer says whether it did.
    /// </summary>
    public static bool Tap(GameObject p_target)
    {
        if (p_target == null || !p_target.activeInHierarchy) return false;
        Collider l_collider = p_target.GetComponent<Collider>();
        if (l_collider != null && !l_collider.enabled) return false;
        p_target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }
}

public class UIEventListener : MonoBehaviour
{
    public Action<GameObject> onClick;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    public static UIEventListener Get(GameObject p_go) { return p_go.GetComponent<UIEventListener>() ?? p_go.AddComponent<UIEventListener>(); }
}
