/*
 * Plays a looping hit animation whose frame set is chosen by weapon upgrade level from three name
 * prefixes. Init fills any missing sprite or animation reference from this object and pauses
 * playback, and SetSpriteName calls it before it picks a prefix, rewinds and replays.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(UISpriteAnimation))]
public class AnimateHitSprite : MonoBehaviour
{
    public UISprite      sprite;
    public UISpriteAnimation      spriteAnimation;
    
    public string spriteNameLV1;
    public string spriteNameLV2;
    public string spriteNameLV3;
    
    void Awake()
    {
        Init();
    }

    private void Init()
    {
        if(sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }
        
        if(spriteAnimation == null)
        {
            spriteAnimation = GetComponent<UISpriteAnimation>();
        }

        spriteAnimation.Pause();
    }
    
    public void SetSpriteName(Enums.WeaponUpgradeLevel upgradeLevel)
    {
        // Running Init here means the references exist even if this is called before Awake, and it
        // also pauses the previous playback.
        Init();

        if(upgradeLevel == Enums.WeaponUpgradeLevel.BASE)
        {
            // The first frame is the prefix plus "0001", so a prefix "Hit" shows "Hit0001"; a
            // level matching no branch keeps the old names.
            sprite.spriteName = spriteNameLV1 + "0001";
            spriteAnimation.namePrefix = spriteNameLV1;
        }
        else if(upgradeLevel == Enums.WeaponUpgradeLevel.UPGRADE_1)
        {
            sprite.spriteName = spriteNameLV2 + "0001";
            spriteAnimation.namePrefix = spriteNameLV2;
        }
        else if(upgradeLevel == Enums.WeaponUpgradeLevel.UPGRADE_2)
        {
            sprite.spriteName = spriteNameLV3 + "0001";
            spriteAnimation.namePrefix = spriteNameLV3;
        }
        
        spriteAnimation.ResetToBeginning();

        // An animation that has collected no frames gets its list rebuilt from the new prefix
        // before it plays.
        if(spriteAnimation.frames == 0)
        {
            spriteAnimation.RebuildSpriteList();
        }

        spriteAnimation.Play();
    }
}
