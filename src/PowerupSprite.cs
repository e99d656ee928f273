/*
 * Plays a powerup sprite animation once and then removes it. Play restarts the animation from its
 * first numbered frame and, when useFrameTime is set, sets a hold time equal to the clip length.
 * Update counts that time down, then calls Clear, which deactivates the parent object and destroys
 * this one.
 */
using UnityEngine;

[RequireComponent(typeof(UISpriteAnimation))]
[RequireComponent(typeof(UISprite))]
public class PowerupSprite : MonoBehaviour {

    [SerializeField]
    protected UISprite sprite;
    [SerializeField]
    protected UISpriteAnimation spriteAnimation;
    [SerializeField]
	protected bool useFrameTime = false;
	
    /// <summary>
    /// Seconds left before Update may clear; counted down with smoothDeltaTime.
    /// </summary>
    protected float _time = 0;
    protected bool _isPlay;
 
	public float GetFrameTime()
    {
        // Clip length is frames over frames per second; 12 frames at 24 fps gives 0.5 seconds.
        return ( (float)spriteAnimation.frames / (float)spriteAnimation.framesPerSecond );
    }
	
    public void SetTime(float time)
    {
        _time = time;
    }

    protected virtual void Awake() 
    {
        if(sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }

        if(spriteAnimation == null)
        {
            spriteAnimation = GetComponent<UISpriteAnimation>();
        }
        
        _isPlay = false;        
    }

    private void Update()
    {
        if (_isPlay)
        {
            if(_time > 0)
				_time -= Time.smoothDeltaTime;
			else
			{ 
				// A non-looping clip also waits until the animation stops, while a looping clip
				// clears as soon as the time runs out.
				if (!spriteAnimation.loop)
				{
                    if (!spriteAnimation.isPlaying)
                    {
						Clear();
					}
				}
				else
				{
					Clear();
				}
			}
        }
    }

    public void Clear()
    {
		_isPlay = false;
        _time = 0;
		
		// Clear requires a parent transform and hides it along with destroying this object.
		transform.parent.gameObject.SetActive(false);
		Destroy(gameObject);
    }
	
    public virtual void Play()
    {
		
        if (useFrameTime)
		{
			_time = ( (float)spriteAnimation.frames / (float)spriteAnimation.framesPerSecond );
		}
		
        spriteAnimation.RebuildSpriteList();
        sprite.spriteName = spriteAnimation.namePrefix + "0001";
        spriteAnimation.ResetToBeginning();
        spriteAnimation.Play();
        _isPlay = true;
    }
}
