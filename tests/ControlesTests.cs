/*
 * Drives the player's touch controls and HUD buttons with the same messages a UI would send
 * (OnPress, OnHover, HoverOut, Pular), then advances frames through Host. The tests check the side
 * flags and the ground state on Pulo, and the tutorial step in ControlaVariaveis and in the save.
 * The tutorial tests first set the loaded level name and the in-memory step, then create the hint
 * objects the tutorial looks up by name.
 */
using UnityEngine;
using Xunit;

public class ControlesTests : Jogo {

	/// <summary>
	/// A tap as the control sees it: a press, then one frame carrying a touch in its Began phase,
	/// then a release and one more frame.
	/// </summary>
	static void Toque (ControleTouch controle) {
		controle.SendMessage("OnPress", true);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
		Host.Frame();
		controle.SendMessage("OnPress", false);
		Host.Frame();
	}

	/// <summary>
	/// Two taps in a row on the same control, with only the frames each tap runs between them; the
	/// tests treat this as a double tap.
	/// </summary>
	static void ToqueDuplo (ControleTouch controle) {
		Toque(controle);
		Toque(controle);
	}

	/// <summary>The tutorial's objects, and a tutorial scene at step `passo`.</summary>
	static void Tutorial (string cena, int passo) {
		Application.loadedLevelName = cena;
		ControlaVariaveis.Instance.qualTutorial = passo;
		// These objects exist before Host.Run, so the run already finds MaoTutorial1 to 3 and
		// Tutorial2 to 5 in the scene, with their components.
		for (int i = 1; i <= 3; i++) Objeto<PulsaObjetos>("MaoTutorial" + i);
		for (int i = 2; i <= 5; i++) Objeto<AudioSource>("Tutorial" + i);
		Host.Run(0.5f);
		// The player is set on the ground after the run, so the double-tap checks start from the
		// ground whatever the run left behind.
		Pulo.Instance.noChao = true;
	}

	/// <summary>
	/// Both sides held at once set both flags. Releasing the left while the right is still held
	/// makes the body move toward +x one frame later. After landing on Chao, the first tap leaves
	/// the player on the ground and the second tap leaves it with exactly forcaPulo as upward
	/// speed.
	/// </summary>
	[Fact]
	public void ControleTouch_segura_os_lados_e_toque_duplo_pula () {
		Host.Run(0.5f);
		Cena.esquerda.SendMessage("OnPress", true);
		Cena.direita.SendMessage("OnPress", true);
		Assert.True(Pulo.Instance.controlePressionadoEsquerda && Pulo.Instance.controlePressionadoDireita);
		Cena.esquerda.SendMessage("OnPress", false);
		Host.Frame();
		Assert.True(corpo.velocity.x > 0);
		Cena.direita.SendMessage("OnPress", false);
		Assert.False(Pulo.Instance.controlePressionadoEsquerda || Pulo.Instance.controlePressionadoDireita);
		jogador.SendMessage("OnCollisionEnter2D", new Collision2D(Cena.Objeto("Chao")));
		Toque(Cena.direita);
		Assert.True(Pulo.Instance.noChao);
		Toque(Cena.direita);
		Assert.False(Pulo.Instance.noChao);
		Assert.Equal(Pulo.Instance.forcaPulo, corpo.velocity.y);
	}

	/// <summary>
	/// Left, right, left: no two taps in a row share a side, so none pair into a double tap and the
	/// player stays on the ground.
	/// </summary>
	[Fact]
	public void ControleTouch_lados_alternados_nao_contam_como_toque_duplo () {
		Host.Run(0.5f);
		Pulo.Instance.noChao = true;
		Toque(Cena.esquerda);
		Toque(Cena.direita);
		Toque(Cena.esquerda);
		Assert.True(Pulo.Instance.noChao);
	}

	/// <summary>
	/// At step 1 the right control's BoxCollider is off and pressing it sets nothing, while the
	/// left still sets its flag. A double tap on the left does not jump, and half a second later
	/// the first hand hint has shrunk to zero.
	/// </summary>
	[Fact]
	public void ControleTouch_passo_1_so_o_lado_esquerdo_e_sem_pulo () {
		Tutorial("Tutorial1", 1);
		Cena.direita.SendMessage("OnPress", true);
		Assert.False(Cena.direita.GetComponent<BoxCollider>().enabled);
		Assert.False(Pulo.Instance.controlePressionadoDireita);
		Cena.esquerda.SendMessage("OnPress", true);
		Assert.True(Pulo.Instance.controlePressionadoEsquerda);
		Cena.esquerda.SendMessage("OnPress", false);
		ToqueDuplo(Cena.esquerda);
		Assert.True(Pulo.Instance.noChao);
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, GameObject.Find("MaoTutorial1").transform.localScale);
	}

	/// <summary>
	/// Step 2 mirrors step 1 with only the right side working. By the first press, 2 is saved under
	/// the tutorial tag, replacing the 5 that Jogo saved. The Tutorial2 object has shrunk to zero
	/// 4.5 s after the double tap.
	/// </summary>
	[Fact]
	public void ControleTouch_passo_2_so_o_lado_direito_sem_pulo_e_salva_o_passo () {
		Tutorial("Tutorial1", 2);
		Cena.esquerda.SendMessage("OnPress", true);
		Assert.False(Pulo.Instance.controlePressionadoEsquerda);
		Assert.Equal(2, ES2.Load<int>("waterboy.txt?tag=tutorial"));
		Cena.direita.SendMessage("OnPress", true);
		Assert.True(Pulo.Instance.controlePressionadoDireita);
		Cena.direita.SendMessage("OnPress", false);
		ToqueDuplo(Cena.direita);
		Assert.True(Pulo.Instance.noChao);
		Host.Run(4.5f);
		Assert.Equal(Vector3.zero, GameObject.Find("Tutorial2").transform.localScale);
	}

	/// <summary>
	/// At step 3 a double tap jumps. The step moves to 4 within the next 3.1 s, and 5.1 s after
	/// that it is 5 both in memory and in the save.
	/// </summary>
	[Fact]
	public void ControleTouch_passo_3_pula_e_salva_o_passo_5 () {
		Tutorial("Tutorial2", 3);
		ToqueDuplo(Cena.direita);
		Assert.False(Pulo.Instance.noChao);
		Host.Run(3.1f);
		Assert.Equal(4, ControlaVariaveis.Instance.qualTutorial);
		Host.Run(5.1f);
		Assert.Equal(5, ES2.Load<int>("waterboy.txt?tag=tutorial"));
		Assert.Equal(5, ControlaVariaveis.Instance.qualTutorial);
	}

	/// <summary>
	/// A HUD button on an object that also carries PulsaObjetos: direita picks its side, and pulo
	/// makes it the jump button.
	/// </summary>
	static HUD Botao (string nome, bool direita, bool pulo) {
		var botao = Objeto<PulsaObjetos>(nome).AddComponent<HUD>();
		botao.direita = direita;
		botao.pulo = pulo;
		return botao;
	}

	/// <summary>
	/// Hover sets a side's flag and HoverOut clears it. Pular with true takes a grounded player off
	/// the ground at once.
	/// </summary>
	[Fact]
	public void HUD_segura_os_lados_ao_passar_e_o_botao_de_pulo_pula () {
		var direita = Botao("DIREITA", true, false);
		var esquerda = Botao("ESQUERDA", false, false);
		var pulo = Botao("PULO", false, true);
		Host.Frame();
		direita.SendMessage("OnHover");
		esquerda.SendMessage("OnHover");
		Assert.True(Pulo.Instance.controlePressionadoDireita && Pulo.Instance.controlePressionadoEsquerda);
		direita.SendMessage("HoverOut");
		esquerda.SendMessage("HoverOut");
		Assert.False(Pulo.Instance.controlePressionadoDireita || Pulo.Instance.controlePressionadoEsquerda);
		Pulo.Instance.noChao = true;
		pulo.SendMessage("Pular", true);
		Assert.False(Pulo.Instance.noChao);
	}

	/// <summary>
	/// The test starts from a saved 0 and an in-memory step 2, so the 2 read after the hover has to
	/// be written by that hover. Seta2's mover is off within 2.1 s. The jump button then leads to 3
	/// being saved within 6.1 s.
	/// </summary>
	[Fact]
	public void HUD_dicas_do_tutorial_salvam_seu_passo () {
		ES2.Save<int>(0, "waterboy.txt?tag=tutorial");
		ControlaVariaveis.Instance.qualTutorial = 2;
		var direita = Botao("DIREITA", true, false);
		Objeto<MovimentaSetas>("Seta2");
		Objeto<MovimentaSetas>("Seta3");
		for (int i = 2; i <= 5; i++) Cena.Objeto("Tutorial" + i);
		Host.Frame();
		direita.SendMessage("OnHover");
		Assert.Equal(2, ES2.Load<int>("waterboy.txt?tag=tutorial"));
		Host.Run(2.1f);
		Assert.False(GameObject.Find("Seta2").GetComponent<MovimentaSetas>().enabled);
		var pulo = Botao("PULO", false, true);
		Host.Frame();
		pulo.SendMessage("Pular", true);
		Host.Run(6.1f);
		Assert.Equal(3, ES2.Load<int>("waterboy.txt?tag=tutorial"));
	}
}
