// Stand-in for NGUI's widgets, which the game's scenes use for their labels, bars and tweens:
// UILabel holds its text, UISlider its value kept within 0 to 1, UITweener its play direction.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISlider : MonoBehaviour {
	float value;
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UITweener : MonoBehaviour {
	// 1 plays the tween forward, -1 backward; plays counts the starts.
	public int direction = 1;
	public int plays;
	public void Play(bool forward) {
		direction = forward ? 1 : -1;
		enabled = true;
		plays++;
	}
	public void Toggle() { Play(direction < 0); }
}
