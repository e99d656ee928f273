/*
 * Each frame, shifts a material's horizontal texture offset by scrollSpeed per second, and snaps
 * it back to 0 once it reaches -1 or 1.
 */
using UnityEngine;

public class ScrollSprite : MonoBehaviour {
	public Material mat;
	public float scrollSpeed;
	
	public void Update ()
	{
		Vector2 offset = mat.mainTextureOffset;
		offset.x += Time.deltaTime * scrollSpeed;
		if(offset.x <= -1.0f || offset.x >= 1.0f)
			offset.x = 0.0f;
		mat.mainTextureOffset = offset;
	}
	
}
