using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Small shared helpers and the extension methods used on Unity and NGUI types.
/// </summary>
public static class Helpers
{
    #region Vector3

    /// <summary>
    /// The point p_distance away from p_from along the line towards p_to.
    /// </summary>
    public static Vector3 LerpByDistance(this Vector3 p_from, Vector3 p_to, float p_distance)
    {
        return p_from + p_distance * (p_to - p_from).normalized;
    }

    public static Vector3 ClampX(this Vector3 p_vector, float p_min, float p_max)
    {
        p_vector.x = Mathf.Clamp(p_vector.x, p_min, p_max);
        return p_vector;
    }

    public static Vector3 ClampY(this Vector3 p_vector, float p_min, float p_max)
    {
        p_vector.y = Mathf.Clamp(p_vector.y, p_min, p_max);
        return p_vector;
    }

    #endregion

    #region Transform

    /// <summary>
    /// Parents the transform and puts it at the parent's origin, unrotated, at scale 1.
    /// </summary>
    public static void SetParentAndReset(this Transform p_transform, Transform p_parent)
    {
        p_transform.parent = p_parent;
        p_transform.localPosition = Vector3.zero;
        p_transform.localRotation = Quaternion.identity;
        p_transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Parents the transform keeping its world position and rotation, and its local scale unchanged.
    /// </summary>
    public static void SetParentNoScale(this Transform p_transform, Transform p_parent)
    {
        Vector3 l_scale = p_transform.localScale;
        p_transform.parent = p_parent;
        p_transform.localScale = l_scale;
    }

    public static void SetLocalX(this Transform p_transform, float p_x)
    {
        Vector3 l_position = p_transform.localPosition;
        l_position.x = p_x;
        p_transform.localPosition = l_position;
    }

    public static void SetLocalZ(this Transform p_transform, float p_z)
    {
        Vector3 l_position = p_transform.localPosition;
        l_position.z = p_z;
        p_transform.localPosition = l_position;
    }

    public static void ShiftLocalY(this Transform p_transform, float p_y)
    {
        p_transform.localPosition += new Vector3(0f, p_y, 0f);
    }

    public static void ShiftLocalZ(this Transform p_transform, float p_z)
    {
        p_transform.localPosition += new Vector3(0f, 0f, p_z);
    }

    #endregion

    #region NGUI

    /// <summary>
    /// Shows the animation's frames from the last back to the first, once, at its frame rate.
    /// </summary>
    public static void PlayInReverse(this UISpriteAnimation p_animation)
    {
        UISprite l_sprite = p_animation.GetComponent<UISprite>();
        // The same frames the animation plays: the atlas sprites starting with its prefix, by name.
        List<string> l_frames = new List<string>();
        if (l_sprite.atlas != null)
        {
            foreach (UISpriteData l_data in l_sprite.atlas.spriteList)
            {
                if (l_data.name.StartsWith(p_animation.namePrefix))
                    l_frames.Add(l_data.name);
            }
        }
        l_frames.Sort();

        p_animation.Pause();
        p_animation.StartCoroutine(StepBack(p_animation, l_sprite, l_frames));
    }

    private static IEnumerator StepBack(UISpriteAnimation p_animation, UISprite p_sprite, List<string> p_frames)
    {
        for (int l_index = p_frames.Count - 1; l_index >= 0; --l_index)
        {
            p_sprite.spriteName = p_frames[l_index];
            p_sprite.MakePixelPerfect();
            yield return new WaitForSeconds(1f / p_animation.framesPerSecond);
        }
    }

    /// <summary>
    /// The counterpart of ResetToBeginning: the tween is put at its end pose.
    /// </summary>
    public static void ResetToEnding(this UITweener p_tween)
    {
        p_tween.tweenFactor = 1f;
        p_tween.Sample(1f, false);
    }

    #endregion

    #region Saved flags

    /// <summary>
    /// Flags are kept in ZPlayerPrefs as 1 or 0, so ZPlayerPrefs.DeleteKey brings back the default.
    /// </summary>
    public static bool PlayerPrefsGetBool(string p_key, bool p_default)
    {
        return ZPlayerPrefs.GetInt(p_key, p_default ? 1 : 0, true) == 1;
    }

    public static void PlayerPrefsSetBool(string p_key, bool p_value)
    {
        ZPlayerPrefs.SetInt(p_key, p_value ? 1 : 0);
    }

    #endregion
}
