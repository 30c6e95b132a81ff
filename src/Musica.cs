using UnityEngine;

public class Musica : MonoBehaviour {

	public static Musica Instance;

	void Awake () {
		Instance = this;
	}
}
