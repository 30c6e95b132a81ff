/*
 * Presses the end-of-level and death prompt buttons by sending messages to Cena.botoes. The tests
 * check scene loads, the gem balance saved under the gemas tag, and what reviving or buying extra
 * time restores. Most actions only show their result after a run of about 0.8 s. Deaths come from
 * Morre, which saves a gem balance first, so each purchase starts from a known number.
 */
using UnityEngine;
using Xunit;

public class PromptsTests : Jogo {

	static int Gemas () {
		return ES2.Load<int>("waterboy.txt?tag=gemas");
	}

	/// <summary>The player with `gemas` saved dies, by life or by time.</summary>
	static void Morre (int gemas, bool porTempo) {
		ES2.Save<int>(gemas, "waterboy.txt?tag=gemas");
		// A life of -1 kills by life; 0.01 s left on the clock kills by time within the 0.1 s run.
		if (porTempo) TempoRegressivo.Instance.tempo = 0.01f; else vida.vida = -1;
		Host.Run(0.1f);
		Assert.True(vida.morreu);
	}

	/// <summary>
	/// The level name is cleared so any later load shows. With timeScale at 0, the load still comes
	/// between 0.5 and 0.8 s, so the wait does not depend on scaled time. It reloads Fase4, the
	/// level Jogo builds.
	/// </summary>
	[Fact]
	public void DeNovo_carrega_a_fase_escolhida_quando_o_zoom_termina () {
		Host.Frame();
		Application.loadedLevelName = "";
		Time.timeScale = 0;
		Cena.botoes.SendMessage("DeNovo");
		Host.Run(0.5f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("Fase4", Application.loadedLevelName);
	}

	/// <summary>
	/// A plain press asks for no ad and loads Mapa within 0.8 s. With vemDoPause set, the press
	/// asks for one at once.
	/// </summary>
	[Fact]
	public void VoltaMapa_carrega_o_mapa_e_do_pause_pede_um_anuncio () {
		Host.Frame();
		Cena.botoes.SendMessage("VoltaMapa");
		Assert.Equal(0, MostraAds.Instance.pedidos);
		Host.Run(0.8f);
		Assert.Equal("Mapa", Application.loadedLevelName);
		Cena.botoes.vemDoPause = true;
		Cena.botoes.SendMessage("VoltaMapa");
		Assert.Equal(1, MostraAds.Instance.pedidos);
	}

	/// <summary>
	/// 10 saved gems plus 5 from the tap makes 15, both saved and shown. The button's collider is
	/// off at once, and Mapa loads within 0.8 s.
	/// </summary>
	[Fact]
	public void PassaFase_da_5_gemas_quando_a_torneira_da () {
		ES2.Save<int>(10, "waterboy.txt?tag=gemas");
		Torneira.Instance.daGemas = true;
		Host.Frame();
		Cena.botoes.SendMessage("PassaFase");
		Assert.Equal(15, Gemas());
		Assert.Equal(15, NumeroGemas.Instance.numeroGemas);
		Assert.False(Cena.botoes.GetComponent<BoxCollider>().enabled);
		Host.Run(0.8f);
		Assert.Equal("Mapa", Application.loadedLevelName);
	}

	/// <summary>
	/// 130 minus 120 leaves 10. After 0.8 s the player is alive, non-kinematic and collidable, with
	/// life at vidaInicial and invincible. The invincibility ends within 3.1 s more.
	/// </summary>
	[Fact]
	public void Reviver_gasta_120_gemas_e_traz_o_jogador_de_volta_invencivel_por_um_tempo () {
		Morre(130, false);
		Cena.botoes.SendMessage("Reviver");
		Assert.Equal(10, Gemas());
		Host.Run(0.8f);
		Assert.False(vida.morreu || corpo.isKinematic);
		Assert.True(vida.invencivel && jogador.GetComponent<CircleCollider2D>().enabled);
		Assert.Equal(vida.vidaInicial, vida.vida);
		Host.Run(3.1f);
		Assert.False(vida.invencivel);
	}

	/// <summary>
	/// Exactly 120 gems are enough and leave 0. The countdown is set to 20 at once, and both death
	/// flags clear within 0.8 s.
	/// </summary>
	[Fact]
	public void TempoExtra_gasta_120_gemas_e_poe_20_s () {
		Morre(120, true);
		Cena.botoes.SendMessage("TempoExtra");
		Assert.Equal(0, Gemas());
		Assert.Equal(20, TempoRegressivo.Instance.tempo);
		Host.Run(0.8f);
		Assert.False(vida.morreu || vida.morreuTempo);
	}

	/// <summary>
	/// 119 is one short for either button. The alpha is reset to 0 before each press, and the sound
	/// is stopped at the end of each pass, so the alpha of 1 and the playing sound are caused by
	/// that pass's press.
	/// </summary>
	[Fact]
	public void Sem_120_gemas_Reviver_e_TempoExtra_abrem_a_compra_e_nao_gastam () {
		foreach (var botao in new[] { "Reviver", "TempoExtra" }) {
			Morre(119, botao == "TempoExtra");
			GameObject.Find("FundoPromptCompra").GetComponent<UISprite>().alpha = 0;
			Cena.botoes.SendMessage(botao);
			Host.Run(0.8f);
			Assert.Equal(119, Gemas());
			Assert.True(vida.morreu);
			Assert.True(GameObject.Find("PrompCompras").GetComponent<AudioSource>().isPlaying);
			Assert.Equal(1, GameObject.Find("FundoPromptCompra").GetComponent<UISprite>().alpha);
			GameObject.Find("PrompCompras").GetComponent<AudioSource>().Stop();
		}
	}

	[Fact]
	public void PassaTutorial_carrega_Tutorial2 () {
		Host.Frame();
		Cena.botoes.SendMessage("PassaTutorial");
		Host.Run(0.8f);
		Assert.Equal("Tutorial2", Application.loadedLevelName);
	}

	/// <summary>
	/// The pause is lifted within 0.2 s, the action prompt is scaled to zero, and the background's
	/// TweenAlpha ends disabled.
	/// </summary>
	[Fact]
	public void FechaExplicacao_esconde_a_explicacao_e_retoma_o_jogo_pausado () {
		var fecha = Cena.Objeto("Fechar").AddComponent<FechaExplicacao>();
		fecha.fundoPrompt = GameObject.Find("FundoPrompt");
		fecha.promptAcoes = Cena.Objeto("PromptAcoes");
		Time.timeScale = 0;
		fecha.SendMessage("Fecha");
		Host.Run(0.2f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(Vector3.zero, fecha.promptAcoes.transform.localScale);
		Assert.False(fecha.fundoPrompt.GetComponent<TweenAlpha>().enabled);
	}

	/// <summary>
	/// On a 1000 by 500 screen, these anchor positions give the expected viewport and an
	/// orthographic size of 0.6. The comparer sums the length of the x, y and width differences
	/// with the height difference and allows 1e-4. Deactivating an anchor disables the camera.
	/// </summary>
	[Fact]
	public void UIViewport_segue_as_ancoras_e_desliga_sem_elas () {
		Screen.width = 1000;
		Screen.height = 500;
		var camera = Cena.Objeto("CameraHUD").Com<Camera>().AddComponent<UIViewport>();
		camera.topLeft = Cena.Objeto("TopLeft").transform;
		camera.bottomRight = Cena.Objeto("BottomRight").transform;
		camera.topLeft.position = new Vector3(-8, 3, 0);
		camera.bottomRight.position = new Vector3(2, -3, 0);
		Host.Frame();
		Assert.Equal(new Rect(0.1f, 0.2f, 0.5f, 0.6f), camera.GetComponent<Camera>().rect, (a, b) => new Vector3(a.x - b.x, a.y - b.y, a.width - b.width).magnitude + System.Math.Abs(a.height - b.height) < 1e-4);
		Assert.Equal(0.6f, camera.GetComponent<Camera>().orthographicSize, 4);
		camera.topLeft.gameObject.SetActive(false);
		Host.Frame();
		Assert.False(camera.GetComponent<Camera>().enabled);
	}
}
