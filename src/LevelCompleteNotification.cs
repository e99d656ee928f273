using UnityEngine;

/// <summary>
/// Sits on the level complete and level failed animations GameManager shows when a level ends.
/// Hide fades the one on screen out before the level over screen; that screen then destroys it.
/// </summary>
public class LevelCompleteNotification : MonoBehaviour
{
    private const float kFadeTime = 0.3f;

    private static LevelCompleteNotification _current;

    public void OnEnable()
    {
        _current = this;
    }

    public void OnDisable()
    {
        if (_current == this)
        {
            _current = null;
        }
    }

    public static void Hide()
    {
        if (_current != null)
        {
            TweenAlpha.Begin(_current.gameObject, kFadeTime, 0f);
        }
    }
}
