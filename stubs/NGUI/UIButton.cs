// Stands in for NGUI (the Unity UI library): UIButton, UISlider, UIGrid, UIScrollView and
// UICenterOnChild, as the game's scripts call them. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    // ButtonSkinChanged sets them; nothing hovers or presses here.
    public string hoverSprite, pressedSprite;
    public string disabledSprite;

    [SerializeField] string _normalSprite;
    bool _normalKnown;

    /// <summary>Enabled while its collider is (or, with none, while the button is).</summary>
    public bool isEnabled
    {
        get { Collider l_collider = GetComponent<Collider>(); return enabled && (l_collider == null || l_collider.enabled); }
        set
        {
            string l_normal = normalSprite;
            Collider l_collider = GetComponent<Collider>();
            if (l_collider != null) l_collider.enabled = value;
            else enabled = value;
            ShowSprite(value ? l_normal : disabledSprite);
        }
    }

    /// <summary>The sprite shown while enabled; until set, the one the button's sprite showed first.</summary>
    public string normalSprite
    {
        get
        {
            UISprite l_sprite = GetComponent<UISprite>();
            if (!_normalKnown && string.IsNullOrEmpty(_normalSprite) && l_sprite != null) _normalSprite = l_sprite.spriteName;
            _normalKnown = true;
            return _normalSprite;
        }
        set
        {
            _normalKnown = true;
            _normalSprite = value;
            if (isEnabled) ShowSprite(value);
        }
    }

    void ShowSprite(string p_name)
    {
        UISprite l_sprite = GetComponent<UISprite>();
        if (l_sprite != null && !string.IsNullOrEmpty(p_name)) l_sprite.spriteName = p_name;
    }

    void OnClick() { if (isEnabled) EventDelegate.RunAll(onClick); }
}

public class UISlider : MonoBehaviour
{
    float _value = 1f;

    public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
}

/// <summary>Lays its children out in one row, a cell apart, when it starts.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    void Start()
    {
        int l_i = 0;
        foreach (Transform l_child in transform) l_child.localPosition = new Vector3(l_i++ * cellWidth, 0f, l_child.localPosition.z);
    }
}

/// <summary>A view whose content moves by moving the view itself; it springs to a place in real time.</summary>
public class UIScrollView : MonoBehaviour
{
    const float SPRING_STRENGTH = 8f;

    // Where it was laid out: known at the first reset.
    Vector3? _start;
    Vector3 _target;
    bool _springing;

    /// <summary>Back to where it was laid out: the start of its content.</summary>
    public void ResetPosition()
    {
        if (_start == null) _start = transform.localPosition;
        _springing = false;
        transform.localPosition = _start.Value;
    }

    /// <summary>Would bring scroll bars up to date; there are none.</summary>
    public void UpdatePosition() { }

    internal void SpringTo(Vector3 p_target)
    {
        _target = p_target;
        _springing = true;
    }

    void Update()
    {
        if (!_springing) return;
        Vector3 l_next = Vector3.Lerp(transform.localPosition, _target, 1f - Mathf.Exp(-SPRING_STRENGTH * Time.unscaledDeltaTime));
        // Close enough: there.
        _springing = (l_next - _target).sqrMagnitude >= 0.01f;
        transform.localPosition = _springing ? l_next : _target;
    }
}

/// <summary>On a scroll view's content: brings a child to the view's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public void CenterOn(Transform p_target)
    {
        UIScrollView l_view = GetComponentInParent<UIScrollView>();
        Vector3 l_position = l_view.transform.localPosition;
        l_position.x = 0f;
        for (Transform l_t = p_target; l_t != l_view.transform; l_t = l_t.parent) l_position.x -= l_t.localPosition.x;
        l_view.SpringTo(l_position);
    }
}
