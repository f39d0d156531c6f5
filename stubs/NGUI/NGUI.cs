// Stand-in for the NGUI widgets that the game uses: labels, sprites, sliders and the scale tween.
// What they show is printed by the player as text.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UISlider : MonoBehaviour {
	float sliderValue;

	public float value {
		get { return sliderValue; }
		set { sliderValue = Math.Clamp(value, 0f, 1f); }
	}
}

/// <summary>Scales its own object from "from" to "to" over "duration" seconds once played.</summary>
public class TweenScale : MonoBehaviour {
	public Vector3 from;
	public Vector3 to = new Vector3(1, 1, 1);
	public float duration = 1f;
	float factor = 1f;
	bool playing;

	public void ResetToBeginning() {
		factor = 0f;
		transform.localScale = from;
	}

	public void PlayForward() {
		playing = true;
	}

	void Update() {
		if (playing) {
			factor += Time.deltaTime / duration;
			transform.localScale = Vector3.Lerp(from, to, factor);
			playing = factor < 1f;
		}
	}
}
