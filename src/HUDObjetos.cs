/*
 * Publishes the HUD as Instance in Awake so other scripts can call PoeHUD.
 */
using UnityEngine;

public class HUDObjetos : MonoBehaviour {

	public static HUDObjetos Instance;

	void Awake () {
		Instance = this;
	}

	// Brings the HUD back into view.
	public void PoeHUD () {
		// easeOutBack overshoots scale 1 briefly before settling.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),"time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
	}
}
