/*
 * Drives one in-game power-up slot whose assigned Enums.Powerup is kept in a field, with COUNT
 * meaning empty. AssignPowerup shows or hides the sprites and enables the button. Update reapplies
 * that state each frame once the game has started and keeps the button disabled before then. A
 * click runs SelectPressed, which activates the matching power-up through GameManager, plays its
 * sounds, applies its effect to enemies, logs an analytics event and empties the slot.
 * UpdatePosition anchors the slot to the parent's right or left edge depending on the defending
 * camp.
 */
using UnityEngine;

public class InGamePowerupSlot : MonoBehaviour
{
	public UISprite backgroundSprite;
	public UISprite powerupSprite;
	public UIButton button;
	
	private UIWidget _widgetParent;
	private UIWidget _widget;
	
	/// <summary>
	/// COUNT is the empty marker, so Name() returns "COUNT" for an empty slot.
	/// </summary>
	private Enums.Powerup _assignedPowerupID = Enums.Powerup.COUNT;

	public string Name()
	{
		return _assignedPowerupID.ToString();
	}
	
	public void Awake()
	{
		_widget = GetComponent<UIWidget>();
		// Assumes the slot has a parent transform; UpdatePosition repeats this lookup if it is
		// still null.
		_widgetParent = transform.parent.GetComponent<UIWidget>();
		
		// The closure passes the button's own GameObject as the sender.
		button.onClick.Add(new EventDelegate(delegate() { SelectPressed(button.gameObject); }));
	}

	public void AssignPowerup(Enums.Powerup p_id)
	{
		_assignedPowerupID = p_id;
		
		if(_assignedPowerupID != Enums.Powerup.COUNT)
		{
			button.isEnabled = true;
			
			backgroundSprite.enabled	= true;
			powerupSprite.enabled		= true;
			
			// The sprite array is indexed by the enum's integer value, so its entries must follow
			// the enum order.
			powerupSprite.spriteName = Constants.Sprites.Game.POWERUP[(int)_assignedPowerupID];
			
			backgroundSprite.MakePixelPerfect();
			powerupSprite.MakePixelPerfect();
		} 
		else
		{
			button.isEnabled			= false;
			
			backgroundSprite.enabled	= false;
			powerupSprite.enabled		= false;
		}
	}
	
	public void OnEnable()
	{
		// The assignment survives disabling, so re-enabling restores the matching visuals and
		// collider size.
		AssignPowerup(_assignedPowerupID);
		
		_widget.ResizeCollider();
		
		backgroundSprite.MakePixelPerfect();
		powerupSprite.MakePixelPerfect();
	}
	
	public void UpdatePosition()
	{
		if(_widget == null) _widget = GetComponent<UIWidget>();
		if(_widgetParent == null) _widgetParent = transform.parent.GetComponent<UIWidget>();

		// Different set up for the two different screens...

		if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
		{
			// Lakebottom anchors both edges to the parent's right side at -212 and -88, giving a
			// 124-unit slot just inside that edge; the other camp mirrors this with 88 and 212
			// from the left.
			_widget.rightAnchor.Set(_widgetParent.rightAnchor.relative, -88f);
			_widget.leftAnchor.Set(_widgetParent.rightAnchor.relative, -212f);
			_widget.UpdateAnchors();
		}
		else 
		{
			// Anchored to the left side if you're playing Sunny Smiles...
			_widget.leftAnchor.Set(_widgetParent.leftAnchor.relative, 88f);
			_widget.rightAnchor.Set(_widgetParent.leftAnchor.relative, 212f);
			_widget.UpdateAnchors();
		}
	}

	public void Update()
	{
		if(GameManager.GameStarted)
		{
			// Reapplying each frame re-enables the button after the pre-start branch below has
			// disabled it.
			AssignPowerup(_assignedPowerupID);
		}
		else
		{
			button.isEnabled = false;
		}

	}
	
	public void SelectPressed(GameObject p_sender)
	{
		// Armand and Hypno Teddy Bear pass FREEZE_TIME and broadcast PowerupFreezeAll;
		// DontRequireReceiver lets enemy children without that method ignore it.
		if(_assignedPowerupID == Enums.Powerup.GRETCHEN)
		{
			GameManager.UsePowerup(GameManager.GretchenPowerup, GameManager.GretchenPowerupPrefab);
			
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.GRETCHEN_ACTIVATE);
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.GRETCHEN_ACTION);

			GameManager.PowerupRaiseFlag();
		}
		else if(_assignedPowerupID == Enums.Powerup.IRON_BUTT_ROBOT)
		{
			GameManager.UsePowerup(GameManager.IronbuttPowerup, GameManager.IronbuttPowerupPrefab);
			
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.IRON_BUTT_ROBOT_ACTIVATE);
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.IRON_BUTT_ROBOT_ACTION);

			GameManager.PowerupRaiseFlag();
		}
		else if(_assignedPowerupID == Enums.Powerup.ARMAND)
		{
			GameManager.UsePowerup(GameManager.ArmandPowerup, GameManager.ArmandPowerupPrefab, Constants.Powerup.FREEZE_TIME);
			
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.ARMAND_ACTIVATE);
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.ARMAND_ACTION);
			
			GameManager.EnemyContainer.BroadcastMessage("PowerupFreezeAll", SendMessageOptions.DontRequireReceiver);
		}
		else if(_assignedPowerupID == Enums.Powerup.HYPNO_TEDDY_BEAR)
		{
			GameManager.UsePowerup(GameManager.HypnoTeddyPowerup, GameManager.HypnoTeddyPowerupPrefab, Constants.Powerup.FREEZE_TIME);
			
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.HYPNO_TEDDY_BEAR_ACTIVATE);
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.HYPNO_TEDDY_BEAR_ACTION);
			
			GameManager.EnemyContainer.BroadcastMessage("PowerupFreezeAll", SendMessageOptions.DontRequireReceiver);
		}
		else if(_assignedPowerupID == Enums.Powerup.SLIMEY)
		{
			GameManager.UsePowerup(GameManager.SlimeyPowerup, GameManager.SlimeyPowerupPrefab);
			
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.SLIMEY_ACTIVATE);
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.SLIMEY_ACTION);
			
			// Day of the Dread is 1 second to allow enough time to react and move the finger aside :-)
			if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread) GameManager.Instance.StartCoroutine(DestroyAll(1f));
			else GameManager.Instance.StartCoroutine(DestroyAll(0.55f));
		}
		else if(_assignedPowerupID == Enums.Powerup.SQUIRT)
		{
			GameManager.UsePowerup(GameManager.SquirtPowerup, GameManager.SquirtPowerupPrefab);
			
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.SQUIRT_ACTIVATE);
			AudioManager.PlaySound(Constants.Audio.SFX.Powerups.SQUIRT_ACTION);
			
			// Day of the Dread is 1 second to allow enough time to react and move the finger aside :-)
			if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread) GameManager.Instance.StartCoroutine(DestroyAll(1f));
			else GameManager.EnemyContainer.BroadcastMessage("PowerupDestroyAll", SendMessageOptions.DontRequireReceiver);
		}
		
		// GA for analytics...
		GoogleAnalytics.TrackEvent("Power-ups", LevelManager.Skin+"_"+LevelManager.DefendingCamp, "Used (" + Constants.GetPowerupsNames(_assignedPowerupID) + ") at Level " + GameManager.CurrentLevel, 0L);
		
		// Emptying the slot makes each power-up single use; an id matching no branch is still
		// logged and cleared.
		AssignPowerup(Enums.Powerup.COUNT);
	}

	private System.Collections.IEnumerator DestroyAll(float p_delay)
	{
		// WaitForSeconds counts scaled game time.
		yield return new WaitForSeconds(p_delay);
		
		GameManager.EnemyContainer.BroadcastMessage("PowerupDestroyAll", SendMessageOptions.DontRequireReceiver);
	}
}
