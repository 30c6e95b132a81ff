using UnityEngine;

public class ControlaVariaveis : MonoBehaviour {

	public static ControlaVariaveis Instance;

	public int qtdChaves;
	public int qtdEstrelas;
	public int qtdEstrelasPegas;
	// Which of the game's stars were taken, one slot for each of the level's 3 stars.
	public int[] quaisEstrelas = new int[3];
	public bool rapidezAtiva;
	public bool congelamentoAtivo;
	public bool noTutorial = true;
	public int qualTutorial;

	void Awake () {
		Instance = this;
	}
}
