/*
 * A dropped pickup falls under physics until it touches an object named Floor, then rests there.
 * It is removed if it drifts past either screen edge, or after a delay during which it blinks,
 * faster near the end. Collected stops physics and timing by removing its collider and rigidbody,
 * and CollectDone removes the object.
 */
using UnityEngine;

public class Drop : MonoBehaviour {

	public UISprite dropSprite;
	
	private float _destroyTimer = 0f;
	/// <summary>
	/// Counts time since the last visibility toggle and resets to zero on each toggle.
	/// </summary>
	private float _blinkTimer = 0f;
	
	/// <summary>
	/// Zero means not yet computed; Update fills both bounds on its first frame.
	/// </summary>
	private float offScreenXLeft = 0f;
	private float offScreenXRight = 0f;
	
	protected Collider _collider;
	protected Rigidbody _rigidBody;
	
	void Awake()
	{
		_rigidBody = GetComponent<Rigidbody>();	
		_collider = GetComponentInChildren<Collider>();
	}
	
	public void Start () 
	{
		
	}
	
	virtual public void OnTriggerEnter(Collider p_other)
	{
		if(p_other.name == "Floor")
		{
			if(_rigidBody != null)
			{
				// Removing the rigidbody stops physics so the drop stays where it landed.
				Destroy(_rigidBody);	
			}		
		}	
	}
	
	public virtual void Update () 
	{
        UISpriteData sprite = dropSprite.GetAtlasSprite();
        float halfSpriteWidth = sprite == null ? 0 : sprite.width * 0.5f;
        // Each bound is half the screen width plus half the sprite width. With an 800-pixel screen
        // and a 64-wide sprite the left bound is -432, so the sprite is fully off screen before
        // removal.
        if (offScreenXLeft == 0)
            offScreenXLeft = -(Screen.width / 2f) - halfSpriteWidth;
        if (offScreenXRight == 0)
            offScreenXRight = (Screen.width / 2f) + halfSpriteWidth;

		if( transform.localPosition.x <= offScreenXLeft || 
			transform.localPosition.x >= offScreenXRight)
		{
			Destroy(gameObject);
		}

		// Collected destroys the collider, so after collection the timers and blinking stop and
		// only CollectDone removes the object.
		if(_collider != null)
		{
			_destroyTimer += Time.deltaTime;
			
			// Checks run from the longest delay down, so fast blinking replaces slow blinking once
			// its delay passes.
			if(_destroyTimer > Constants.Drop.DROP_DESTROY_DELAY)
			{
				Destroy(gameObject);
			}
			else if(_destroyTimer > Constants.Drop.DROP_FAST_BLINK_DELAY)
			{
				_blinkTimer += Time.deltaTime;
				
				if(_blinkTimer > Constants.Drop.DROP_FAST_BLINK_SPEED)
				{
					dropSprite.enabled = !dropSprite.enabled;
					_blinkTimer = 0f;
				}	
			}
			else if(_destroyTimer > Constants.Drop.DROP_BLINK_DELAY)
			{
				_blinkTimer += Time.deltaTime;
				
				if(_blinkTimer > Constants.Drop.DROP_BLINK_SPEED)
				{
					dropSprite.enabled = !dropSprite.enabled;
					_blinkTimer = 0f;
				}
			}
		}	
	}

	virtual public void Collected()
	{
		// Forces the sprite visible in case collection happens while a blink has it hidden.
		dropSprite.enabled = true;
		
		if(_collider != null)
		{
			Destroy(_collider);
		}
			
		if(_rigidBody != null)
		{
			Destroy(_rigidBody);
		}
	}
	
	virtual public void CollectDone()
	{
		Destroy(gameObject);		
	}
}
