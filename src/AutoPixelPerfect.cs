/*
 * Makes the sibling UISprite pixel perfect on each enable, using the reference Awake caches
 * beforehand.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class AutoPixelPerfect : MonoBehaviour
{
    
    private UISprite _uiSprite;

    private void Awake()
    {
        _uiSprite = GetComponent<UISprite>();
    }

    private void OnEnable()
    {
        _uiSprite.MakePixelPerfect();
    }
}
