// Stand-in for the two NGUI classes the game uses; not NGUI. A sprite keeps its alpha; TweenAlpha
// restarts whenever it is enabled and moves its object's sprite alpha from `from` to `to` over
// `duration`, in unscaled time as NGUI's tweens run by default.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public float alpha = 1;
}

public class TweenAlpha : MonoBehaviour {
	public float from = 1;
	public float to = 1;
	public float duration = 1;
	float elapsed;

	void OnEnable () { elapsed = 0; }

	void Update () {
		elapsed += Time.unscaledDeltaTime;
		GetComponent<UISprite>().alpha = Mathf.Lerp(from, to, elapsed / duration);
	}
}
