using UnityEngine;
using System.Collections;

public class Vida : MonoBehaviour {

	public static Vida Instance;

	public float vida;
	public float vidaInicial = 100;
	public float vidaMin = 0;
	public bool morreu;
	public bool invencivel;
	public bool morreuTempo;
	public bool terminouFase;
	public float tempoInvencivel = 3;
	public ParticleSystem poderAgua;
	public ParticleSystem poderFogo;

	void Awake () {
		Instance = this;
		vida = vidaInicial;
	}

	/// <summary>
	/// Dies when life falls below vidaMin or the countdown ran out: physics and the collider are
	/// switched off, which BotoesPrompts.VoltarAViver switches back on.
	/// </summary>
	void Update () {
		if (!morreu && (vida < vidaMin || morreuTempo)) {
			morreu = true;
			GetComponent<Rigidbody2D>().isKinematic = true;
			GetComponent<CircleCollider2D>().enabled = false;
		}
	}

	public void Invencivel () {
		invencivel = true;
		StopCoroutine("TiraInvencivel");
		StartCoroutine("TiraInvencivel");
	}

	IEnumerator TiraInvencivel () {
		yield return new WaitForSeconds (tempoInvencivel);
		invencivel = false;
	}
}
