using UnityEngine;

public class OpcoesDeJogo : MonoBehaviour {

	public static OpcoesDeJogo Instance;

	public int faseEscolhida;
	public bool veioDoMapa;
	public bool veioDaFase;
	public bool passaFase;
	public bool emCompra;

	void Awake () {
		Instance = this;
	}
}
