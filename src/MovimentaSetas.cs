using UnityEngine;

public class MovimentaSetas : MonoBehaviour {

	public Vector3 movimento = new Vector3(0.5f, 0f, 0f);
	public float tempo = 0.5f;
	Vector3 inicio;

	void Start () {
		inicio = transform.localPosition;
	}

	// Moves the hint arrow back and forth while enabled.
	void Update () {
		transform.localPosition = inicio + movimento * Mathf.PingPong(Time.unscaledTime / tempo, 1f);
	}
}
