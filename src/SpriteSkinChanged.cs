using UnityEngine;

/// <summary>
/// Shows one of two sprite names on its sprite: the first for the default skin, the second for Day
/// of the Dread, swapping them when the level skin changes.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class SpriteSkinChanged : MonoBehaviour
{
    private string _defaultName;
    private string _dotdName;

    public void OnEnable()
    {
        LevelManager.OnChangeSkin += OnSkinChanged;
        OnSkinChanged(LevelManager.Skin);
    }

    public void OnDisable()
    {
        LevelManager.OnChangeSkin -= OnSkinChanged;
    }

    public void UpdateSkin(string p_defaultName, string p_dotdName)
    {
        _defaultName = p_defaultName;
        _dotdName = p_dotdName;
        OnSkinChanged(LevelManager.Skin);
    }

    private void OnSkinChanged(Enums.GameSkin p_skin)
    {
        // Until UpdateSkin names the sprites, the sprite keeps the name it was given.
        if (_defaultName == null)
        {
            return;
        }
        GetComponent<UISprite>().spriteName = (p_skin == Enums.GameSkin.DayOfTheDread) ? _dotdName : _defaultName;
    }
}
