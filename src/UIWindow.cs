using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The screens' window stack. One panel is current; Show puts the current one under the new one and
/// fades it out, Overlay puts it under without hiding it. Panels fade over FADE_TIME of real time, so
/// a fade also runs over the pause screen, which stops the game's clock.
/// </summary>
public class UIWindow : MonoBehaviour
{
    #region Constants
    private const float FADE_TIME = 0.25f;
    #endregion

    private static UIWindow _instance;

    private UIPanel _current;

    /// <summary>
    /// The panels under the current one, the last on top; each panel is in it once at most.
    /// </summary>
    private List<UIPanel> _history = new List<UIPanel>();

    /// <summary>
    /// Panels fading out; each is switched off when its alpha reaches 0.
    /// </summary>
    private List<UIPanel> _fadingOut = new List<UIPanel>();

    private static UIWindow Instance
    {
        get
        {
            // The stack lives on a hidden object of its own, so a new scene starts with a new stack.
            if (_instance == null)
            {
                _instance = new GameObject("_UIWindow").AddComponent<UIWindow>();
                _instance.hideFlags = HideFlags.HideAndDontSave;
            }
            return _instance;
        }
    }

    #region Stack
    public static UIPanel current
    {
        get { return _instance == null ? null : _instance._current; }
    }

    /// <summary>
    /// True when no panel fades in or out; the handlers ignore taps until then.
    /// </summary>
    public static bool NothingFading
    {
        get
        {
            return _instance == null || (_instance._fadingOut.Count == 0 && (_instance._current == null || _instance._current.alpha >= 1f));
        }
    }

    /// <summary>
    /// Fades the current panel out, keeps it under the new one, and fades the new one in.
    /// </summary>
    public static void Show(UIPanel p_panel)
    {
        UIWindow l_window = Instance;
        if (l_window._current == p_panel)
            return;

        if (l_window._current != null)
        {
            l_window.FadeOut(l_window._current);
            l_window._history.Add(l_window._current);
        }
        l_window.Open(p_panel);
    }

    /// <summary>
    /// Shows the panel over the current one, which stays on screen under it.
    /// </summary>
    public static void Overlay(UIPanel p_panel)
    {
        UIWindow l_window = Instance;
        if (l_window._current == p_panel)
            return;

        if (l_window._current != null)
            l_window._history.Add(l_window._current);
        l_window.Open(p_panel);
    }

    /// <summary>
    /// Makes a panel that is on screen the current one, with no fade (after Close, the panel the
    /// closed one was shown over).
    /// </summary>
    public static void Add(UIPanel p_panel)
    {
        UIWindow l_window = Instance;
        l_window._history.Remove(p_panel);
        l_window._current = p_panel;
    }

    /// <summary>
    /// Fades the current panel out and empties the stack; Add names the panel that is current next.
    /// </summary>
    public static void Close()
    {
        UIWindow l_window = Instance;
        if (l_window._current != null)
            l_window.FadeOut(l_window._current);
        l_window._current = null;
        l_window._history.Clear();
    }

    /// <summary>
    /// Fades out this panel alone and takes it off the stack; the current one stays as it is.
    /// </summary>
    public static void Close(UIPanel p_panel)
    {
        UIWindow l_window = Instance;
        l_window._history.Remove(p_panel);
        if (l_window._current == p_panel)
            l_window._current = null;
        l_window.FadeOut(p_panel);
    }

    /// <summary>
    /// Fades the current panel out and the one under it back in.
    /// </summary>
    public static void GoBack()
    {
        UIWindow l_window = Instance;
        if (l_window._history.Count == 0)
            return;

        UIPanel l_previous = l_window._history[l_window._history.Count - 1];
        l_window._history.RemoveAt(l_window._history.Count - 1);
        if (l_window._current != null)
            l_window.FadeOut(l_window._current);
        l_window.Open(l_previous);
    }
    #endregion

    #region Fading
    /// <summary>
    /// Makes the panel current; a panel that is off comes on at alpha 0 and fades in from Update.
    /// </summary>
    private void Open(UIPanel p_panel)
    {
        _history.Remove(p_panel);
        _fadingOut.Remove(p_panel);
        _current = p_panel;
        if (!p_panel.gameObject.activeSelf)
        {
            p_panel.alpha = 0f;
            p_panel.gameObject.SetActive(true);
        }
    }

    private void FadeOut(UIPanel p_panel)
    {
        if (p_panel.gameObject.activeSelf && !_fadingOut.Contains(p_panel))
            _fadingOut.Add(p_panel);
    }

    private void Update()
    {
        float l_step = Time.unscaledDeltaTime / FADE_TIME;

        for (int l_index = _fadingOut.Count - 1; l_index >= 0; --l_index)
        {
            UIPanel l_panel = _fadingOut[l_index];
            l_panel.alpha = Mathf.Max(0f, l_panel.alpha - l_step);
            if (l_panel.alpha <= 0f)
            {
                _fadingOut.RemoveAt(l_index);
                l_panel.gameObject.SetActive(false);
            }
        }

        if (_current != null && _current.alpha < 1f)
            _current.alpha = Mathf.Min(1f, _current.alpha + l_step);
    }
    #endregion
}
