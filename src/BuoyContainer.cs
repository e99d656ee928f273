using UnityEngine;
using System.Collections;

/// <summary>
/// The buoys floating on the Lake Bottom Day of the Dread background. Enable and Disable fade them
/// in or out; the caller yields on the result to wait for the fade.
/// </summary>
[RequireComponent(typeof(UIWidget))]
public class BuoyContainer : MonoBehaviour
{
    private const float kFadeTime = 0.25f;

    public IEnumerator Enable()
    {
        gameObject.SetActive(true);
        TweenAlpha.Begin(gameObject, kFadeTime, 1f);
        yield return new WaitForSeconds(kFadeTime);
    }

    public IEnumerator Disable()
    {
        TweenAlpha.Begin(gameObject, kFadeTime, 0f);
        yield return new WaitForSeconds(kFadeTime);
        gameObject.SetActive(false);
    }
}
