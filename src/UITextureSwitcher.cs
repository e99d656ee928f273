using UnityEngine;

/// <summary>
/// Gives its UITexture the texture called textureName from the current skin's Backgrounds folder
/// in Resources, when enabled or asked, unloading the one it replaces.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class UITextureSwitcher : MonoBehaviour
{
    public string textureName;

    private string _loadedPath;

    public void OnEnable()
    {
        ReloadTexture();
    }

    /// <summary>
    /// Loads textureName for the current skin, unless that same file is already shown.
    /// </summary>
    public void ReloadTexture()
    {
        if (string.IsNullOrEmpty(textureName))
        {
            return;
        }
        string l_path = Constants.GetResourcesSkinFolder(LevelManager.Skin) + "Backgrounds/" + (AtlasManagerInfo.IsSHD ? "SHD/" : "HD/") + textureName;
        UITexture l_texture = GetComponent<UITexture>();
        if (l_path == _loadedPath && l_texture.mainTexture != null)
        {
            return;
        }
        CleanTexture();
        l_texture.mainTexture = Resources.Load(l_path) as Texture2D;
        _loadedPath = l_path;
    }

    /// <summary>
    /// Fits the widget to its anchors again after a texture change.
    /// </summary>
    public void ResetWidget()
    {
        GetComponent<UITexture>().UpdateAnchors();
    }

    public void SetColor(Color p_color)
    {
        GetComponent<UITexture>().color = p_color;
    }

    public void CleanTexture()
    {
        UITexture l_texture = GetComponent<UITexture>();
        if (l_texture.mainTexture != null)
        {
            Resources.UnloadAsset(l_texture.mainTexture);
            l_texture.mainTexture = null;
        }
        _loadedPath = null;
    }
}
