// Stands in for NGUI (the Unity UI library): UISpriteAnimation, as the game's scripts call it. It steps
// its UISprite's spriteName through the atlas sprites named with its prefix; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] string _prefix = "";
    [SerializeField] int _fps = 30;
    [SerializeField] bool _loop = true;

    readonly List<string> _frames = new List<string>();
    int _frame;
    float _sinceStep;
    bool _playing = true;

    public int frames { get { return _frames.Count; } }
    public int framesPerSecond { get { return _fps; } set { _fps = value; } }
    public bool loop { get { return _loop; } set { _loop = value; } }
    public bool isPlaying { get { return _playing; } }

    public string namePrefix
    {
        get { return _prefix; }
        set
        {
            if (_prefix == value) return;
            _prefix = value;
            RebuildSpriteList();
        }
    }

    void Start() { RebuildSpriteList(); }

    /// <summary>One frame on each 1/fps of real time; past the last it starts again, or stops (looping off).</summary>
    void Update()
    {
        if (!_playing || _frames.Count < 2 || _fps <= 0) return;
        _sinceStep += Time.unscaledDeltaTime;
        if (_sinceStep <= 1f / _fps) return;
        _sinceStep -= 1f / _fps;
        if (++_frame >= _frames.Count)
        {
            _frame = 0;
            _playing = _loop;
        }
        if (_playing) ShowFrame();
    }

    /// <summary>The frames: the atlas's sprites whose names start with the prefix, in name order.</summary>
    public void RebuildSpriteList()
    {
        _frames.Clear();
        UISprite l_sprite = GetComponent<UISprite>();
        if (l_sprite == null || l_sprite.atlas == null) return;
        foreach (UISpriteData l_data in l_sprite.atlas.spriteList)
            if (string.IsNullOrEmpty(_prefix) || l_data.name.StartsWith(_prefix)) _frames.Add(l_data.name);
        _frames.Sort();
    }

    public void Play() { _playing = true; }

    public void Pause() { _playing = false; }

    /// <summary>Plays again from the first frame.</summary>
    public void ResetToBeginning()
    {
        _playing = true;
        _frame = 0;
        if (_frames.Count > 0) ShowFrame();
    }

    void ShowFrame()
    {
        UISprite l_sprite = GetComponent<UISprite>();
        l_sprite.spriteName = _frames[_frame];
        l_sprite.MakePixelPerfect();
    }
}
