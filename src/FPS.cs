using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUIText))]
public class FPS : MonoBehaviour {
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	
	public FPS() {
		updateInterval = 0.5f;
	}
	
	public virtual void Start(){
		guiText.material.color = Color.red;
		if(!guiText)  {
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		} else  timeleft = updateInterval;
	}
	
	public virtual void Update(){
		timeleft = timeleft - Time.deltaTime;
		// timeScale divided by the scaled delta cancels slow motion, so each sample is real frames
		// per second. A paused frame (time scale 0) has no delta and gives no sample.
		if(Time.deltaTime > 0) {
			accum = accum + (Time.timeScale / Time.deltaTime);
			frames++;
		}
		// Shows the mean of the samples once per interval: 30 frames at 60 fps over 0.5 s read
		// 60.00.
		if(timeleft <= 0.0) {
			guiText.text = (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
