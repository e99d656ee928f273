using UnityEngine;

[RequireComponent (typeof(GoogleAnalyticsV4))]
public class GoogleAnalytics : MonoBehaviour 
{

	public const string kMainScreen			=	"Main Screen";
	public const string kHowToPlayScreen	=	"How to Play Screen";
	public const string kCoinsStoreScreen	=	"Coins Store Screen";
	public const string kWeaponsStoreScreen	=	"Weapons Store Screen";
	public const string kInGameScreen		=	"In Game Screen";
	public const string kPauseScreen		=	"Pause Screen";
	public const string kGameoverScreen		=	"Gameover Screen";
	public const string kLevelCompletedScreen	=	"Level Completed Screen";
	public const string kGameCompletedScreen	=	"Game Completed Screen";

	public const string kMain	= "Main Menu";
	public const string kPlay	= "Play";
	public const string kNewGame	= "New Game";
	public const string kWeapons	= "Weapons";
	public const string kPowerups		= "Power-ups";
	public const string kCoins	= "Coins";
	public const string kUnlocked	= "Unlocked";
	public const string kUsed	= "Used";
	public const string kCollected	= "Collected";
	public const string kTimeSpend	= "Time spended on level";	
	public const string kGameover	= "Gameover";
	public const string kLevelCompleted	= "Level Completed";

	/// <summary>
	/// When true, GetScreenName prepends androidPrefix to each screen name, event category,
	/// transaction ID and timing category passed through the static Track methods.
	/// </summary>
	[Tooltip("Optional for using iOS and Android Prefix")]
	public bool usePrefix = false;
	[Tooltip("Optional for iOS Prefix")]
	public string iOSPrefix = "iOS_";
	[Tooltip("Optional for android Prefix")]
	public string androidPrefix = "Android_";

	/// <summary>
	/// The first component to wake becomes the shared instance that every static Track method goes
	/// through; calling one before any Awake has run throws a NullReferenceException.
	/// </summary>
	static GoogleAnalytics _instance;
	GoogleAnalyticsV4 _googleAnalytics;
	/// <summary>
	/// Later copies leave the first _instance in place but still fetch their own GoogleAnalyticsV4
	/// and start a session on it; RequireComponent keeps that sibling component present.
	/// </summary>
	void Awake()
	{
		if(_instance==null)
		{
			_instance = this;
		}
		_googleAnalytics = GetComponent<GoogleAnalyticsV4>();

		//call Start session
		_googleAnalytics.StartSession();
	}

	/// <summary>
	/// Reads usePrefix from the shared instance and androidPrefix from the object it is called on;
	/// with usePrefix on, "Pause Screen" becomes "Android_Pause Screen".
	/// </summary>
	string GetScreenName(string screen)
	{
		string returnString = screen;
		if(_instance.usePrefix)
		{
			returnString = androidPrefix+screen;
		}
		return returnString;
	}

	public static void TrackScreen(string screen)
	{
		string screenName = _instance.GetScreenName(screen);
		_instance._googleAnalytics.LogScreen(screenName);
	}

	public static void TrackEvent(string eventCategory, string eventAction, string eventLabel, long value = 0)
	{

		string category = _instance.GetScreenName(eventCategory);

		// A zero value takes the builder path, which sets no value on the hit; any other value,
		// negatives included, goes to the overload that carries it.
		if(value==0)
		{
			EventHitBuilder builder = new EventHitBuilder().SetEventCategory(category).SetEventAction(eventAction).SetEventLabel(eventLabel);
			_instance._googleAnalytics.LogEvent(builder);
		}
		else 
		{
			_instance._googleAnalytics.LogEvent(category,eventAction,eventLabel,value);
		}
	}

	public static void TrackTransaction(string transID, string affiliation, double revenue, double tax = 0, double shipping = 0, string currencyCode = null)
	{
		string transId = _instance.GetScreenName(transID);
		// A null or empty currency code picks the overload without a currency argument.
		if(string.IsNullOrEmpty(currencyCode))
		{
			_instance._googleAnalytics.LogTransaction(transId,affiliation,revenue,tax,shipping);
		}
		else 
		{
			_instance._googleAnalytics.LogTransaction(transId,affiliation,revenue,tax,shipping,currencyCode);
		}
	}

	/// <summary>
	/// The interval and name are passed through unchanged; only the category can get the prefix.
	/// </summary>
	public static void TrackTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
	{
		string currentCategory = _instance.GetScreenName(timingCategory);
		_instance._googleAnalytics.LogTiming(currentCategory,timingInterval,timingName,timingLabel);
	}

}
