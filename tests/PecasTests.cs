/*
 * Checks each level piece against the player. Cena.Peca builds a piece from a name, a position and
 * a setup action that wires the fields its script reads. Most tests run one frame before the first
 * touch, and Cena.Toca delivers collision or trigger messages. The asserts read the player's life
 * and body, the shared singletons and the piece itself. Timed effects are checked by running Host
 * a little past their length. A destroyed piece is caught by asserting the component false,
 * through Unity's bool test on objects.
 */
using UnityEngine;
using Xunit;

public class PecasTests : Jogo {

	/// <summary>
	/// The position most pieces are placed at, one unit below the origin.
	/// </summary>
	static Vector3 abaixo = new Vector3(0, -1, 0);

	/// <summary>
	/// Entering water plays poderAgua, and two stay messages raise life from 50 to 50.6, 0.3 each.
	/// Leaving stops the effect. With pingPong and movimentoX 2, x goes from 1 to about 3 in the
	/// first second, with z ending at 1, and returns near 1 in the next second.
	/// </summary>
	[Fact]
	public void Agua_enche_a_vida_durante_o_contato_e_vai_e_volta () {
		var agua = Cena.Peca<Agua>("Agua", new Vector3(1, 1, 0), a => { a.gameObject.AddComponent<EditModeGridSnap>(); a.pingPong = true; a.movimentoX = 2; });
		Host.Frame();
		vida.vida = 50;
		Cena.Toca(agua);
		Assert.True(vida.poderAgua.isPlaying);
		Cena.Toca(agua, "OnCollisionStay2D");
		Cena.Toca(agua, "OnCollisionStay2D");
		Assert.Equal(50.6f, vida.vida, 3);
		Cena.Toca(agua, "OnCollisionExit2D");
		Assert.False(vida.poderAgua.isPlaying);
		Host.Run(1f);
		Assert.Equal(new Vector3(3, 1, 1), agua.transform.position, (a, b) => (a - b).magnitude < 0.05f);
		Host.Run(1f);
		Assert.Equal(1, agua.transform.position.x, 1);
	}

	/// <summary>
	/// Two stays drain life from 100 to 99.4, 0.3 each. One frame later the energy bar's x scale is
	/// 0.994, the life over 100. Leaving stops poderFogo.
	/// </summary>
	[Fact]
	public void Fogo_drena_a_vida_durante_o_contato () {
		var fogo = Cena.Peca<Fogo>("Fogo", abaixo);
		Host.Frame();
		Cena.Toca(fogo);
		Assert.True(vida.poderFogo.isPlaying);
		Cena.Toca(fogo, "OnCollisionStay2D");
		Cena.Toca(fogo, "OnCollisionStay2D");
		Assert.Equal(99.4f, vida.vida, 3);
		Host.Frame();
		Assert.Equal(0.994f, BarraDeEnergia.Instance.transform.localScale.x, 4);
		Cena.Toca(fogo, "OnCollisionExit2D");
		Assert.False(vida.poderFogo.isPlaying);
	}

	/// <summary>
	/// The skull empties the bar and drops life below vidaMin at once. The death flag, the
	/// kinematic body and the disabled CircleCollider2D are only expected after the next frame.
	/// </summary>
	[Fact]
	public void Caveira_mata_na_hora () {
		var caveira = Cena.Peca<Caveira>("Caveira", abaixo, c => c.particulaCaveira = c.GetComponent<ParticleSystem>());
		Host.Frame();
		Cena.Toca(caveira);
		Assert.Equal(0, BarraDeEnergia.Instance.transform.localScale.x);
		Assert.True(vida.vida < vida.vidaMin);
		Host.Frame();
		Assert.True(vida.morreu);
		Assert.True(corpo.isKinematic);
		Assert.False(jogador.GetComponent<CircleCollider2D>().enabled);
	}

	/// <summary>
	/// With invencivel set, an enter and a stay from each of the three pieces leave life at 100, no
	/// death and neither effect playing.
	/// </summary>
	[Fact]
	public void Jogador_invencivel_nao_sofre_agua_fogo_nem_caveira () {
		var agua = Cena.Peca<Agua>("Agua", abaixo);
		var fogo = Cena.Peca<Fogo>("Fogo", abaixo);
		var caveira = Cena.Peca<Caveira>("Caveira", abaixo, c => c.particulaCaveira = c.GetComponent<ParticleSystem>());
		Host.Frame();
		vida.invencivel = true;
		foreach (Component peca in new Component[] { agua, fogo, caveira }) {
			Cena.Toca(peca);
			Cena.Toca(peca, "OnCollisionStay2D");
		}
		Host.Frame();
		Assert.Equal(100, vida.vida);
		Assert.False(vida.morreu || vida.poderAgua.isPlaying || vida.poderFogo.isPlaying);
	}

	/// <summary>
	/// A bomb with its explosion sound on a separate object, its own particles as the explosion,
	/// and a PointEffector2D that starts disabled.
	/// </summary>
	static Bomba NovaBomba () {
		return Cena.Peca<Bomba>("Bomba", abaixo, b => {
			b.somExplosao = Cena.Objeto("SomExplosao").AddComponent<AudioSource>();
			b.explosao = b.GetComponent<ParticleSystem>();
			b.gameObject.AddComponent<PointEffector2D>().enabled = false;
		});
	}

	/// <summary>
	/// The player touches the bomb and enters its trigger, which arms it. Life is still 100 at 4.9
	/// s and is 95 by 5.1 s, a loss of 5. A block tagged Quebravel inside the trigger is gone 0.6 s
	/// later while the bomb remains, and the bomb itself is gone within 2 more seconds.
	/// </summary>
	[Fact]
	public void Bomba_explode_5_s_depois_do_toque () {
		var bomba = NovaBomba();
		var bloco = Cena.Peca<Quebravel>("Bloco", abaixo, q => q.tag = "Quebravel");
		Host.Frame();
		Cena.Toca(bomba);
		Cena.Toca(bomba, "OnTriggerEnter2D");
		Assert.True(bomba.armado);
		Host.Run(4.9f);
		Assert.Equal(100, vida.vida);
		Host.Run(0.2f);
		Assert.Equal(95, vida.vida);
		bomba.SendMessage("OnTriggerStay2D", bloco.GetComponent<CircleCollider2D>());
		Host.Run(0.6f);
		Assert.False(bloco);
		Assert.True(bomba);
		Host.Run(2f);
		Assert.False(bomba);
	}

	/// <summary>
	/// The first bomb is touched but never sees the player enter its trigger, so it explodes
	/// without damage. The second sees the player enter, then Torneira enter as well, and also
	/// leaves life at 100 when it explodes.
	/// </summary>
	[Fact]
	public void Bomba_poupa_quem_esta_fora_do_gatilho_ou_ja_terminou_a_fase () {
		var fora = NovaBomba();
		Host.Frame();
		Cena.Toca(fora);
		Host.Run(5.1f);
		Assert.True(fora.explodiu);
		var dentro = NovaBomba();
		Host.Frame();
		Cena.Toca(dentro);
		Cena.Toca(dentro, "OnTriggerEnter2D");
		Cena.Toca(Torneira.Instance, "OnTriggerEnter2D");
		Host.Run(5.1f);
		Assert.True(dentro.explodiu);
		Assert.Equal(100, vida.vida);
	}

	/// <summary>
	/// Each hit 0.2 s apart steps the block through corNivel2, then corNivel1. The first hit sets
	/// the player's velocity to exactly (0, 2). The third hit gives about 6 upward, and the block
	/// is gone 0.6 s later.
	/// </summary>
	[Fact]
	public void Quebravel_muda_de_cor_e_quebra_no_terceiro_golpe () {
		var bloco = Cena.Peca<Quebravel>("Bloco", abaixo, q => { q.corNivel2 = Color.red; q.corNivel1 = Color.white; });
		Host.Frame();
		Cena.Toca(bloco);
		Assert.Equal(Color.red, bloco.GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Vector2(0, 2), corpo.velocity);
		Host.Run(0.2f);
		Cena.Toca(bloco);
		Assert.Equal(Color.white, bloco.GetComponent<SpriteRenderer>().color);
		Host.Run(0.2f);
		Cena.Toca(bloco);
		Assert.Equal(6, corpo.velocity.y, 1);
		Host.Run(0.6f);
		Assert.False(bloco);
	}

	/// <summary>
	/// Picking up the key makes qtdChaves 1. The Chave1 icon is at full scale 0.5 s later, and the
	/// piece is gone 2 s after that.
	/// </summary>
	[Fact]
	public void Chave_soma_uma_chave_e_mostra_o_icone () {
		var chave = Cena.Peca<Chave>("Chave", abaixo, c => c.particulaChave = c.GetComponent<ParticleSystem>());
		Host.Frame();
		Cena.Toca(chave, "OnTriggerEnter2D");
		Assert.Equal(1, ControlaVariaveis.Instance.qtdChaves);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, GameObject.Find("Chave1").transform.localScale);
		Host.Run(2f);
		Assert.False(chave);
	}

	/// <summary>
	/// A lock with its own BoxCollider2D and an opening sound on a separate object.
	/// </summary>
	static Fechadura NovaFechadura () {
		return Cena.Peca<Fechadura>("Fechadura", abaixo, f => {
			f.gameObject.AddComponent<BoxCollider2D>();
			f.somFechaduraAberta = Cena.Objeto("SomFechadura").AddComponent<AudioSource>();
		});
	}

	/// <summary>
	/// With one key held and Chave1 shown, the touch plays the opening sound and spends the key.
	/// Within a second the icon's x and y shrink to 0, z staying 1, and the lock is destroyed.
	/// </summary>
	[Fact]
	public void Fechadura_abre_com_chave_e_a_gasta () {
		var fechadura = NovaFechadura();
		ControlaVariaveis.Instance.qtdChaves = 1;
		GameObject.Find("Chave1").transform.localScale = Vector3.one;
		Host.Frame();
		Cena.Toca(fechadura);
		Assert.True(fechadura.somFechaduraAberta.isPlaying);
		Assert.Equal(0, ControlaVariaveis.Instance.qtdChaves);
		Host.Run(1f);
		Assert.Equal(new Vector3(0, 0, 1), GameObject.Find("Chave1").transform.localScale);
		Assert.False(fechadura);
	}

	/// <summary>
	/// Without a key the lock moves off its spot in the next frame and plays its own AudioSource.
	/// After a second it is exactly back at its position, with its collider still on.
	/// </summary>
	[Fact]
	public void Fechadura_sem_chave_so_treme_e_toca () {
		var fechadura = NovaFechadura();
		Host.Frame();
		Cena.Toca(fechadura);
		Host.Frame();
		Assert.NotEqual(abaixo, fechadura.transform.position);
		Assert.True(fechadura.GetComponent<AudioSource>().isPlaying);
		Host.Run(1f);
		Assert.Equal(abaixo, fechadura.transform.position);
		Assert.True(fechadura.GetComponent<BoxCollider2D>().enabled);
	}

	/// <summary>
	/// In this level-4 scene, the star numbered 2 is recorded as 11 in the first slot of
	/// quaisEstrelas, and the star count becomes 1. The Estrela1 icon is at full scale half a
	/// second later.
	/// </summary>
	[Fact]
	public void Estrela_registra_o_numero_global_e_conta () {
		var estrela = Cena.Peca<Estrela>("Estrela", abaixo, e => {
			e.numeroEstrela = 2;
			e.particulaEstrelaContinua = e.GetComponent<ParticleSystem>();
			e.particulaEstrela = e.gameObject.AddComponent<ParticleEmitter>();
		});
		Host.Frame();
		Cena.Toca(estrela, "OnTriggerEnter2D");
		Assert.Equal(11, ControlaVariaveis.Instance.quaisEstrelas[0]);
		Assert.Equal(1, ControlaVariaveis.Instance.qtdEstrelas);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, GameObject.Find("Estrela1").transform.localScale);
	}

	/// <summary>
	/// The clock adds exactly 10 to the countdown and turns off its own collider at once, so a
	/// second trigger cannot add again. It is gone within a second.
	/// </summary>
	[Fact]
	public void Relogio_soma_seus_segundos_uma_vez () {
		var relogio = Cena.Peca<Relogio>("Relogio", abaixo);
		Host.Frame();
		float antes = TempoRegressivo.Instance.tempo;
		Cena.Toca(relogio, "OnTriggerEnter2D");
		Assert.Equal(antes + 10, TempoRegressivo.Instance.tempo);
		Assert.False(relogio.GetComponent<CircleCollider2D>().enabled);
		Host.Run(1f);
		Assert.False(relogio);
	}

	/// <summary>
	/// Freezing sets the stage spin to 2 and the tap spin to -2, from 5 and -5, and the music pitch
	/// to 0.7. All three are back, and congelamentoAtivo is off, by 10.1 s.
	/// </summary>
	[Fact]
	public void Congela_desacelera_o_giro_e_a_musica_e_depois_restaura () {
		var congela = Cena.Peca<Congela>("Congela", abaixo, c => c.particulasCongela = c.GetComponent<ParticleSystem>());
		Host.Frame();
		Cena.Toca(congela);
		Assert.Equal((2f, -2f, 0.7f), (GiraFase.Instance.velocidade, Torneira.Instance.velocidade, Musica.Instance.GetComponent<AudioSource>().pitch));
		Host.Run(10.1f);
		Assert.Equal((5f, -5f, 1f), (GiraFase.Instance.velocidade, Torneira.Instance.velocidade, Musica.Instance.GetComponent<AudioSource>().pitch));
		Assert.False(ControlaVariaveis.Instance.congelamentoAtivo);
	}

	/// <summary>
	/// A speed piece whose own particle system is its effect.
	/// </summary>
	static Rapidez NovaRapidez () {
		return Cena.Peca<Rapidez>("Rapidez", abaixo, r => r.particulasRapidez = r.GetComponent<ParticleSystem>());
	}

	/// <summary>
	/// Speed sets the spins to 40 and -40, the pitch to 1.3, and the player's velocity to (0, 4).
	/// The values are restored by 10.1 s, yet rapidezAtiva only clears within a further 0.2 s.
	/// </summary>
	[Fact]
	public void Rapidez_acelera_o_giro_e_a_musica_e_depois_restaura () {
		var rapidez = NovaRapidez();
		Host.Frame();
		Cena.Toca(rapidez);
		Assert.Equal((40f, -40f, 1.3f), (GiraFase.Instance.velocidade, Torneira.Instance.velocidade, Musica.Instance.GetComponent<AudioSource>().pitch));
		Assert.Equal(new Vector2(0, 4), corpo.velocity);
		Host.Run(10.1f);
		Assert.Equal((5f, -5f, 1f), (GiraFase.Instance.velocidade, Torneira.Instance.velocidade, Musica.Instance.GetComponent<AudioSource>().pitch));
		Assert.True(ControlaVariaveis.Instance.rapidezAtiva);
		Host.Run(0.2f);
		Assert.False(ControlaVariaveis.Instance.rapidezAtiva);
	}

	/// <summary>
	/// With giraUmaVez, a 90 degree turn and tempoRapido 1, the main camera ends at 90 degrees
	/// about z after 1.1 s, while the stage spin stays at 5.
	/// </summary>
	[Fact]
	public void Rapidez_de_um_giro_so_gira_a_camera () {
		var rapidez = NovaRapidez();
		rapidez.giraUmaVez = true;
		rapidez.giroEmGraus = 90;
		rapidez.tempoRapido = 1;
		Host.Frame();
		Cena.Toca(rapidez);
		Host.Run(1.1f);
		Assert.Equal(90, GameObject.Find("Main Camera").transform.rotation.eulerAngles.z, 3);
		Assert.Equal(5, GiraFase.Instance.velocidade);
	}

	/// <summary>
	/// All four pieces are touched in one frame; only the first of each kind enters its waiting
	/// state. The freezes get their particles after creation but before the frame runs.
	/// </summary>
	[Fact]
	public void Congela_e_Rapidez_nunca_rodam_dois_ao_mesmo_tempo () {
		var congelas = new[] { Cena.Peca<Congela>("Congela1", abaixo), Cena.Peca<Congela>("Congela2", abaixo) };
		var rapidezes = new[] { NovaRapidez(), NovaRapidez() };
		foreach (var c in congelas) c.particulasCongela = c.GetComponent<ParticleSystem>();
		Host.Frame();
		foreach (Component peca in new Component[] { congelas[0], congelas[1], rapidezes[0], rapidezes[1] }) Cena.Toca(peca);
		Assert.True(congelas[0].tempoDeEspera && rapidezes[0].tempoDeEspera);
		Assert.False(congelas[1].tempoDeEspera || rapidezes[1].tempoDeEspera);
	}

	/// <summary>
	/// The first touch inverts the spin. A second touch inside 4 s leaves it inverted and the
	/// piece's GiraObjetos off. After 4.1 s the stage has turned, and a touch then switches the
	/// inversion back off.
	/// </summary>
	[Fact]
	public void Inversor_inverte_o_giro_e_ignora_toques_por_4_s () {
		var inversor = Cena.Peca<Inversor>("Inversor", abaixo, i => i.gameObject.AddComponent<GiraObjetos>());
		Host.Frame();
		Cena.Toca(inversor);
		Assert.True(GiraFase.Instance.inverte);
		Cena.Toca(inversor);
		Assert.True(GiraFase.Instance.inverte);
		Assert.False(inversor.GetComponent<GiraObjetos>().enabled);
		Host.Run(4.1f);
		Assert.True(GiraFase.Instance.transform.localRotation.eulerAngles.z < -20);
		Cena.Toca(inversor);
		Assert.False(GiraFase.Instance.inverte);
	}

	/// <summary>
	/// No frame runs before the touch. The spring sets the player's velocity to exactly (0, 10) and
	/// clears noChao.
	/// </summary>
	[Fact]
	public void Mola_empurra_o_jogador_para_longe_e_tira_do_chao () {
		var mola = Cena.Peca<Mola>("Mola", abaixo);
		Pulo.Instance.noChao = true;
		Cena.Toca(mola);
		Assert.Equal(new Vector2(0, 10), corpo.velocity);
		Assert.False(Pulo.Instance.noChao);
	}

	/// <summary>
	/// Rotated 90 degrees about z, the nitro's right side points along +y, so the push is (0, 10)
	/// with no x part.
	/// </summary>
	[Fact]
	public void Nitro_empurra_pelo_seu_lado_direito () {
		var nitro = Cena.Peca<Nitro>("Nitro", abaixo);
		nitro.transform.rotation = Quaternion.Euler(0, 0, 90);
		Cena.Toca(nitro, "OnTriggerStay2D");
		Assert.Equal(0, corpo.velocity.x, 3);
		Assert.Equal(10, corpo.velocity.y, 3);
	}

	/// <summary>
	/// Staying then leaving before the wait ends gives no push, even 1.1 s later. Staying 45 frames
	/// in a row still gives none, and 10 more frames set an upward speed of 2.5.
	/// </summary>
	[Fact]
	public void Proibido_cospe_o_jogador_depois_de_1_s_se_nao_sair_antes () {
		var proibido = Cena.Peca<Proibido>("Proibido", abaixo);
		Host.Frame();
		Cena.Toca(proibido, "OnTriggerStay2D");
		Cena.Toca(proibido, "OnTriggerExit2D");
		Host.Run(1.1f);
		Assert.Equal(0, corpo.velocity.y);
		void Fica (int passos) { for (int i = 0; i < passos; i++) { Cena.Toca(proibido, "OnTriggerStay2D"); Host.Frame(); } }
		Fica(45);
		Assert.Equal(0, corpo.velocity.y);
		Fica(10);
		Assert.Equal(2.5f, corpo.velocity.y);
	}

	/// <summary>
	/// The first touch makes the dirt's body non-kinematic. Each stay takes 0.05 off its scale: one
	/// stay gives 0.95, and fifteen give 0.25. By the seventeenth stay the piece is gone.
	/// </summary>
	[Fact]
	public void Sujeira_encolhe_a_cada_passo_e_some_em_0_2 () {
		var sujeira = Cena.Peca<Sujeira>("Sujeira", abaixo);
		Cena.Toca(sujeira);
		Assert.False(sujeira.GetComponent<Rigidbody2D>().isKinematic);
		Cena.Toca(sujeira, "OnCollisionStay2D");
		Assert.Equal(0.95f, sujeira.transform.localScale.x, 4);
		for (int i = 0; i < 14; i++) Cena.Toca(sujeira, "OnCollisionStay2D");
		Assert.Equal(0.25f, sujeira.transform.localScale.x, 4);
		Cena.Toca(sujeira, "OnCollisionStay2D");
		Cena.Toca(sujeira, "OnCollisionStay2D");
		Assert.False(sujeira);
	}

	/// <summary>
	/// With 0.5 s left, a 0.6 s run stops the countdown at exactly 0 rather than below, and sets
	/// both the time-death flag and the death flag.
	/// </summary>
	[Fact]
	public void Contagem_regressiva_no_zero_mata_por_tempo () {
		TempoRegressivo.Instance.tempo = 0.5f;
		Host.Run(0.6f);
		Assert.Equal(0, TempoRegressivo.Instance.tempo);
		Assert.True(vida.morreuTempo && vida.morreu);
	}
}
