using UnityEngine;

public class TransicaoInicial : MonoBehaviour {

	public static TransicaoInicial Instance;

	public bool iniciou;
	public float tempo = 0.4f;

	void Awake () {
		Instance = this;
	}

	// The face that covers the screen shrinks away to open the level.
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", tempo, "oncomplete", "Iniciou", "oncompletetarget", gameObject));
	}

	void Iniciou () {
		iniciou = true;
	}
}
