/*
 * Swaps a button's normal, hover, pressed and disabled sprite names, plus an optional icon,
 * between a default set and a Day of the Dread set to match LevelManager's current skin. Awake
 * caches the components and subscribes to LevelManager.OnChangeSkin, Start applies the skin
 * already in effect, and OnDestroy unsubscribes.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
[RequireComponent(typeof(UISprite))]
public class ButtonSkinChanged : MonoBehaviour
{
	[System.Serializable]
	public struct ButtonSpriteName
	{
		public string normal;
		public string hover;
		public string pressed;
		public string disabled;

		public string icon;
	}

	[SerializeField] private ButtonSpriteName defaultSkin;
	[SerializeField] private ButtonSpriteName dayOfTheDreadSkin;

	[SerializeField] UIButton button;
	[SerializeField] UISprite sprite;

	[SerializeField] UISprite iconSprite;

	/// <summary>
	/// Pairs with the subscription in Awake so the static event stops calling into a destroyed
	/// component.
	/// </summary>
	void OnDestroy(){ LevelManager.OnChangeSkin -= OnSkinChanged; }
	
	void OnSkinChanged(Enums.GameSkin skin)
	{
		// Any skin other than DayOfTheDread falls back to the default set.
		if(skin == Enums.GameSkin.DayOfTheDread) SetButton(dayOfTheDreadSkin);
		else SetButton(defaultSkin);
	}

	void SetButton(ButtonSpriteName btnSpriteName)
	{
		if(button == null) button = GetComponent<UIButton>();
		if(sprite == null) sprite = GetComponent<UISprite>();

		// The visible sprite is set as well as the button's state list, so the new normal look
		// shows at once.
		sprite.spriteName = btnSpriteName.normal;

		button.normalSprite 	= btnSpriteName.normal;
		button.hoverSprite  	= btnSpriteName.hover;
		button.pressedSprite 	= btnSpriteName.pressed;
		button.disabledSprite	= btnSpriteName.disabled;

		// An empty icon name leaves the current icon sprite unchanged.
		if(iconSprite != null && !string.IsNullOrEmpty(btnSpriteName.icon))
			iconSprite.spriteName = btnSpriteName.icon;
	}

	void Awake()
	{
		if(button == null) button = GetComponent<UIButton>();
		if(sprite == null) sprite = GetComponent<UISprite>();

		LevelManager.OnChangeSkin += OnSkinChanged;
	}

	/// <summary>
	/// The event only reports changes, so the skin already active must be applied once here.
	/// </summary>
	void Start(){ OnSkinChanged(LevelManager.Skin); }
}
