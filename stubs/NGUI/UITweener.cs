// Stands in for NGUI (the Unity UI library): UITweener, TweenPosition and TweenAlpha, as the game's
// scripts call them. A tween runs in real time, so a pause does not hold it, and then calls onFinished.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Moves a factor from 0 to 1 (or back) over its duration, after its delay, posing its target on the way.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [SerializeField] float _duration = 1f;
    float _factor, _startTime;
    bool _backwards, _clockSet;

    /// <summary>How far along it is, 0 (from) to 1 (to).</summary>
    public float tweenFactor { get { return _factor; } set { _factor = Mathf.Clamp01(value); } }

    public void Sample(float p_factor, bool p_finished) { Pose(Mathf.Clamp01(p_factor)); }

    protected abstract void Pose(float p_factor);

    public void PlayForward() { Play(false); }
    public void PlayReverse() { Play(true); }

    /// <summary>Back to the start of the direction it last played in; a delay counts again.</summary>
    public void ResetToBeginning()
    {
        _clockSet = false;
        _factor = _backwards ? 1f : 0f;
        Sample(_factor, false);
    }

    public void SetOnFinished(EventDelegate.Callback p_callback)
    {
        onFinished.Clear();
        onFinished.Add(new EventDelegate(p_callback));
    }

    // A stopped tween starts again and waits its delay; either way it poses at once.
    void Play(bool p_backwards)
    {
        _backwards = p_backwards;
        if (!enabled) _clockSet = false;
        enabled = true;
        Update();
    }

    void Update()
    {
        float l_step = Time.unscaledDeltaTime;
        if (!_clockSet)
        {
            // The first frame of a play: the delay counts from now.
            _clockSet = true;
            _startTime = Time.unscaledTime + delay;
            l_step = 0f;
        }
        if (Time.unscaledTime < _startTime) return;

        // With no duration it is at its end at once.
        float l_move = _duration > 0f ? l_step / _duration : 1f;
        _factor += _backwards ? -l_move : l_move;
        bool l_done = _duration <= 0f || _factor < 0f || _factor > 1f;
        _factor = Mathf.Clamp01(_factor);
        Sample(_factor, l_done);
        if (!l_done) return;
        // Off before the callbacks, so one of them may play it again.
        enabled = false;
        EventDelegate.RunAll(onFinished);
    }

    /// <summary>The object's tween of this kind (added if missing), set to play forward from its start.</summary>
    protected static T StartOn<T>(GameObject p_go, float p_duration) where T : UITweener
    {
        T l_tween = p_go.GetComponent<T>() ?? p_go.AddComponent<T>();
        l_tween._duration = p_duration;
        l_tween._factor = 0f;
        l_tween._backwards = l_tween._clockSet = false;
        l_tween.enabled = true;
        return l_tween;
    }

    /// <summary>With no duration: at the end at once, stopped, without onFinished.</summary>
    protected void EndAtOnce()
    {
        if (_duration > 0f) return;
        Sample(1f, true);
        enabled = false;
    }
}

public class TweenPosition : UITweener
{
    [SerializeField] Vector3 _from, _to;

    protected override void Pose(float p_factor) { transform.localPosition = _from * (1f - p_factor) + _to * p_factor; }

    public static TweenPosition Begin(GameObject p_go, float p_duration, Vector3 p_position)
    {
        TweenPosition l_tween = StartOn<TweenPosition>(p_go, p_duration);
        l_tween._from = p_go.transform.localPosition;
        l_tween._to = p_position;
        l_tween.EndAtOnce();
        return l_tween;
    }
}

/// <summary>Fades the alpha of the object's widget (or panel).</summary>
public class TweenAlpha : UITweener
{
    [SerializeField] float _from = 1f, _to = 1f;

    protected override void Pose(float p_factor) { GetComponent<UIRect>().alpha = Mathf.Lerp(_from, _to, p_factor); }

    public static TweenAlpha Begin(GameObject p_go, float p_duration, float p_alpha)
    {
        TweenAlpha l_tween = StartOn<TweenAlpha>(p_go, p_duration);
        l_tween._from = p_go.GetComponent<UIRect>().alpha;
        l_tween._to = p_alpha;
        l_tween.EndAtOnce();
        return l_tween;
    }
}
