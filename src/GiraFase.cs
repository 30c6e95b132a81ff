using UnityEngine;

public class GiraFase : MonoBehaviour {

	public static GiraFase Instance;

	public float velocidade = 5;
	public bool inverte;

	void Awake () {
		Instance = this;
	}

	// Turns velocidade degrees a second about z, the other way while inverte.
	void Update () {
		float giro = inverte ? -velocidade : velocidade;
		transform.localRotation = Quaternion.Euler(0, 0, transform.localRotation.eulerAngles.z + giro * Time.deltaTime);
	}
}
