using UnityEngine;

/// <summary>
/// The tap, the level's goal. It turns opposite to the level; reaching it finishes the level.
/// </summary>
public class Torneira : MonoBehaviour {

	public static Torneira Instance;

	public float velocidade = -5;
	public bool daGemas;

	void Awake () {
		Instance = this;
	}

	void Update () {
		transform.localRotation = Quaternion.Euler(0, 0, transform.localRotation.eulerAngles.z + velocidade * Time.deltaTime);
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			Vida.Instance.terminouFase = true;
		}
	}
}
