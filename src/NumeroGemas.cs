/*
 * Holds the saved gem total, loaded at Start and reloadable through AtualizarGemas after a save.
 */
using UnityEngine;

public class NumeroGemas : MonoBehaviour {

	public static NumeroGemas Instance;

	public int numeroGemas;

	void Awake () {
		Instance = this;
	}

	void Start () {
		AtualizarGemas();
	}

	// Reads the saved total of gems.
	public void AtualizarGemas () {
		// If the gemas tag was never saved, this loads 0.
		numeroGemas = ES2.Load<int>("waterboy.txt?tag=gemas");
	}
}
