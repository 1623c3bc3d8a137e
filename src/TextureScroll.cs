/*
 * Scrolls the material's main texture along the enabled axes. The offset is computed from elapsed
 * time: with a speed of 0.25, the offset after 4 s is 1.0. Turning an axis off snaps its offset
 * back to 0.
 */
using UnityEngine;

public class TextureScroll : MonoBehaviour {

	public float scrollSpeedX = 0.25f;
	public float scrollSpeedY = 0.25f;
	public bool  AsseX;
	public bool  AsseY;
	
	private float offsetX;
	private float offsetY;
	
	void Update () {
		if(AsseX==true){
		offsetX = Time.time * scrollSpeedX;
		}else{
		offsetX = 0;
		}
		if(AsseY==true){
		offsetY = Time.time * scrollSpeedY;
		}else{
		offsetY = 0;
		}
		renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
	}
}
