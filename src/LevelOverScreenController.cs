/*
 * Hosts the three panels of the level-over screen. On each enable it tracks the game over, then
 * shows one panel according to GameManager.LevelStatus. Awake and OnDisable hide all three panels,
 * so no panel stays visible between visits. ShowGameOver, called by the level-won screen's
 * continue button, switches to the game-complete panel without re-enabling the screen.
 */
using UnityEngine;
public class LevelOverScreenController : MonoBehaviour 
{

	private static LevelOverScreenController _instance;
	public static LevelOverScreenController Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType (typeof(LevelOverScreenController)) as LevelOverScreenController;
				if(_instance == null)
				{
					GameObject g = new GameObject();					
					_instance = g.AddComponent<LevelOverScreenController>();
					_instance.hideFlags =HideFlags.HideAndDontSave;
				}
			}
			return _instance;			
		}
	}
	
	public GameObject levelCompleteObjects;
	public GameObject levelFailedObjects;
	public GameObject gameCompleteObjects;
	
	
	/// <summary>
	/// Hides the panels as soon as the object loads, before any level status has been read.
	/// </summary>
	private void Awake()
	{
		HideAllObjects ();
	}
	
	
	private void OnEnable()
	{
		// Game-over tracking runs on every show, whatever the level status. Only COMPLETE and
		// FAILED choose a panel; any other status leaves all three hidden, as Awake and
		// OnDisable set them.
		LevelManager.TrackGameOver();
		if (GameManager.LevelStatus == Enums.LevelStatus.COMPLETE)
		{
			GoogleAnalytics.TrackEvent("Level Completed Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), GameManager.CurrentLevel);
			levelCompleteObjects.gameObject.SetActive(true);	
			levelFailedObjects.gameObject.SetActive(false);	
			gameCompleteObjects.gameObject.SetActive(false);
		}
		else if(GameManager.LevelStatus == Enums.LevelStatus.FAILED)
		{
			GoogleAnalytics.TrackEvent("Gameover Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), GameManager.CurrentLevel);
			levelCompleteObjects.gameObject.SetActive(false);	
			levelFailedObjects.gameObject.SetActive(true);	
			gameCompleteObjects.gameObject.SetActive(false);		
		}
	}


	
	private void OnDisable()
	{
		HideAllObjects ();
	}
	
	private void HideAllObjects()
	{
		levelCompleteObjects.gameObject.SetActive(false);
		levelFailedObjects.gameObject.SetActive(false);	
		gameCompleteObjects.gameObject.SetActive(false);		
	}
	
	/// <summary>
	/// Static, so callers need no reference. It reaches the panels through Instance and sends the
	/// analytics event with 0 as its value in place of a level number.
	/// </summary>
	public static void ShowGameOver()
	{		
		GoogleAnalytics.TrackEvent("Game Completed Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), 0);
		LevelOverScreenController.Instance.levelCompleteObjects.gameObject.SetActive(false);	
		LevelOverScreenController.Instance.levelFailedObjects.gameObject.SetActive(false);	
		LevelOverScreenController.Instance.gameCompleteObjects.gameObject.SetActive(true);	
	}
}
