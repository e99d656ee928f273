using UnityEngine;
using System.Collections;

/// <summary>
/// The buoys floating on the Lake Bottom Day of the Dread background. Enable and Disable fade them
/// in or out; the caller yields on the result to wait for the fade.
/// </summary>
public class BuoyContainer : MonoBehaviour
{
    private const float kFadeTime = 0.25f;

    public GameObject[] buoys;

    public IEnumerator Enable()
    {
        return Fade(1f);
    }

    public IEnumerator Disable()
    {
        return Fade(0f);
    }

    private IEnumerator Fade(float p_alpha)
    {
        foreach (GameObject l_buoy in buoys)
        {
            if (p_alpha > 0f)
            {
                l_buoy.SetActive(true);
            }
            TweenAlpha.Begin(l_buoy, kFadeTime, p_alpha);
        }
        yield return new WaitForSeconds(kFadeTime);

        if (p_alpha == 0f)
        {
            foreach (GameObject l_buoy in buoys)
            {
                l_buoy.SetActive(false);
            }
        }
    }
}
