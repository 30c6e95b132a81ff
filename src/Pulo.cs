using UnityEngine;

public class Pulo : MonoBehaviour {

	public static Pulo Instance;

	public bool noChao;
	public bool direita;
	public bool controlePressionadoDireita;
	public bool controlePressionadoEsquerda;
	public float forca = 10;
	public float forcaPulo = 6;

	void Awake () {
		Instance = this;
	}

	// Each physics step pushes the player toward every side held.
	void FixedUpdate () {
		if (controlePressionadoDireita) {
			GetComponent<Rigidbody2D>().AddForce(Vector2.right * forca);
		}
		if (controlePressionadoEsquerda) {
			GetComponent<Rigidbody2D>().AddForce(Vector2.right * -forca);
		}
	}

	public void Pular () {
		if (noChao) {
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * forcaPulo, ForceMode2D.Impulse);
			noChao = false;
		}
	}

	void OnCollisionEnter2D (Collision2D col) {
		noChao = true;
	}
}
