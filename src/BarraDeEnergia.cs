using UnityEngine;

public class BarraDeEnergia : MonoBehaviour {

	public static BarraDeEnergia Instance;

	void Awake () {
		Instance = this;
	}

	// The bar's x scale shows the share of life left, from 0 to 1.
	void Update () {
		transform.localScale = new Vector3(Mathf.Clamp01(Vida.Instance.vida / Vida.Instance.vidaInicial), 1f, 1f);
	}
}
