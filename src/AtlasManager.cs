using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads and unloads the NGUI atlases and fonts each screen needs. The art is not shipped, so each
/// one is a blank NGUI asset named after the folder it was loaded from (the skin's folder, or the
/// shared one when p_shared is set) and its order: loading it again from the same folder does
/// nothing, loading it for another skin replaces it, unloading drops it.
/// </summary>
public static class AtlasManager
{
    private static Dictionary<Enums.AtlasOrder, UIAtlas> _atlases = new Dictionary<Enums.AtlasOrder, UIAtlas>();
    private static Dictionary<Enums.FontImageAtlasOrder, UIAtlas> _fontImageAtlases = new Dictionary<Enums.FontImageAtlasOrder, UIAtlas>();
    private static Dictionary<Enums.FontOrder, UIFont> _fonts = new Dictionary<Enums.FontOrder, UIFont>();

    #region Atlases

    public static void LoadAtlas(Enums.AtlasOrder p_order, bool p_shared = false)
    {
        Load(_atlases, p_order, Folder(LevelManager.Skin, p_shared));
    }

    public static void LoadAtlasForceSkin(Enums.AtlasOrder p_order, Enums.GameSkin p_skin)
    {
        Load(_atlases, p_order, Folder(p_skin, false));
    }

    public static void UnloadAtlas(Enums.AtlasOrder p_order)
    {
        Unload(_atlases, p_order);
    }

    public static void LoadFontImageAtlas(Enums.FontImageAtlasOrder p_order)
    {
        Load(_fontImageAtlases, p_order, Folder(LevelManager.Skin, false));
    }

    public static void UnloadFontImageAtlas(Enums.FontImageAtlasOrder p_order)
    {
        Unload(_fontImageAtlases, p_order);
    }

    public static UIFont LoadFont(Enums.FontOrder p_order, bool p_shared = false)
    {
        return Load(_fonts, p_order, Folder(LevelManager.Skin, p_shared));
    }

    #endregion

    #region Loaded assets

    private static string Folder(Enums.GameSkin p_skin, bool p_shared)
    {
        return p_shared ? Constants.GetResourcesSharedFolder() : Constants.GetResourcesSkinFolder(p_skin);
    }

    private static T Load<K, T>(Dictionary<K, T> p_loaded, K p_order, string p_folder) where T : MonoBehaviour
    {
        string l_path = p_folder + p_order;
        T l_asset;
        // An asset destroyed with the scene counts as not loaded.
        if (p_loaded.TryGetValue(p_order, out l_asset) && l_asset != null && l_asset.name == l_path)
        {
            return l_asset;
        }
        Unload(p_loaded, p_order);

        l_asset = new GameObject(l_path).AddComponent<T>();
        p_loaded[p_order] = l_asset;
        return l_asset;
    }

    private static void Unload<K, T>(Dictionary<K, T> p_loaded, K p_order) where T : MonoBehaviour
    {
        T l_asset;
        if (p_loaded.TryGetValue(p_order, out l_asset) && l_asset != null)
        {
            Object.Destroy(l_asset.gameObject);
        }
        p_loaded.Remove(p_order);
    }

    #endregion
}
