/*
 * Shows a crosshair at the touch point while Fire1 is held during play. It fades in on press and
 * fades out on release, and stays hidden while paused, while a window is fading, before the game
 * starts, or when the press hits a collider tagged "UI".
 */
using UnityEngine;

public class CrosshairController : MonoBehaviour
{
	private bool _applicationQuitting = false;
	
	public void Update()
	{
		// No display when you're on the title or store screens!
		if(GameManager.IsPaused || !UIWindow.NothingFading || !GameManager.GameStarted)
		{
			// A zero-duration tween to alpha 0 hides it immediately.
			TweenAlpha.Begin(gameObject, 0f, 0f);
			
			return;
		}
		
		// Show the crosshair unless a UI element was tapped...
		if(Input.GetButtonDown("Fire1"))
		{
			RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition));
			foreach(RaycastHit hit in hits)
			{
				if(hit.collider.tag == "UI")
				{
					TweenAlpha.Begin(gameObject, 0f, 0f);
					return;
				}
			}
			
			// Fades in to full alpha over 0.1 seconds, then fades out over 1 second on release.
			TweenAlpha.Begin(gameObject, 0.1f, 1f);
		}
		
		if(Input.GetButtonUp("Fire1"))
		{
			TweenAlpha.Begin(gameObject, 1f, 0f);
		}
		
		if(Input.GetButton("Fire1"))
		{
			transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			transform.SetLocalZ(-100);
		}
	}
	
	public void OnEnable()
	{
		TweenAlpha.Begin(gameObject, 0f, 0f);
	}
	
	private void OnApplicationQuit()
	{
		_applicationQuitting = true;
	}
	
	public void OnDisable()
	{
		// Skips the tween during application shutdown.
		if(_applicationQuitting) return;
		
		TweenAlpha.Begin(gameObject, 0f, 0f);
	}
}
