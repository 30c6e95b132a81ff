using UnityEngine;

public class TempoRegressivo : MonoBehaviour {

	public static TempoRegressivo Instance;

	public float tempo = 60;

	void Awake () {
		Instance = this;
	}

	// Counts down while the player lives; at zero it stops and the player dies by time.
	void Update () {
		if (Vida.Instance.morreu || tempo <= 0) {
			return;
		}
		tempo -= Time.deltaTime;
		if (tempo <= 0) {
			tempo = 0;
			Vida.Instance.morreuTempo = true;
		}
	}
}
