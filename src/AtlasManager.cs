using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads and unloads the NGUI atlases and fonts each screen needs. The art is not shipped, so each
/// one is a blank NGUI asset named after its order. Each is kept with the folder it was loaded for
/// (the skin's folder, or the shared one when p_shared is set): loading it again for the same
/// folder does nothing, loading it for another skin replaces it, unloading drops it.
/// </summary>
public static class AtlasManager
{
    private static Dictionary<Enums.AtlasOrder, KeyValuePair<string, UIAtlas>> _atlases = new Dictionary<Enums.AtlasOrder, KeyValuePair<string, UIAtlas>>();
    private static Dictionary<Enums.FontImageAtlasOrder, KeyValuePair<string, UIAtlas>> _fontImageAtlases = new Dictionary<Enums.FontImageAtlasOrder, KeyValuePair<string, UIAtlas>>();
    private static Dictionary<Enums.FontOrder, KeyValuePair<string, UIFont>> _fonts = new Dictionary<Enums.FontOrder, KeyValuePair<string, UIFont>>();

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

    private static T Load<K, T>(Dictionary<K, KeyValuePair<string, T>> p_loaded, K p_order, string p_folder) where T : MonoBehaviour
    {
        KeyValuePair<string, T> l_entry;
        // An asset destroyed with the scene counts as not loaded.
        if (p_loaded.TryGetValue(p_order, out l_entry) && l_entry.Value != null && l_entry.Key == p_folder)
        {
            return l_entry.Value;
        }
        Unload(p_loaded, p_order);

        T l_asset = new GameObject(p_order.ToString()).AddComponent<T>();
        p_loaded[p_order] = new KeyValuePair<string, T>(p_folder, l_asset);
        return l_asset;
    }

    private static void Unload<K, T>(Dictionary<K, KeyValuePair<string, T>> p_loaded, K p_order) where T : MonoBehaviour
    {
        KeyValuePair<string, T> l_entry;
        if (p_loaded.TryGetValue(p_order, out l_entry))
        {
            if (l_entry.Value != null)
            {
                Object.Destroy(l_entry.Value.gameObject);
            }
            p_loaded.Remove(p_order);
        }
    }

    #endregion
}
