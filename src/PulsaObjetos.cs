using UnityEngine;

public class PulsaObjetos : MonoBehaviour {

	public float escala = 1.2f;
	public float tempo = 0.5f;

	// Pulses the scale until whoever disables it stops the tween.
	void OnEnable () {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", transform.localScale * escala,"time", tempo, "ignoretimescale", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
