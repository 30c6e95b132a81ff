using System;
using UnityEngine;

/// <summary>
/// What a level scene holds, set up as the editor would: the objects that the scripts reach through
/// Instance or find by name, and the level's pieces. UnityEngine.Host then plays the engine's part.
/// </summary>
public static class Cena {

	public static GameObject jogador;
	public static BotoesPrompts botoes;
	public static ControleTouch esquerda, direita;

	public static GameObject Objeto (string nome, string tag = "Untagged") {
		var objeto = new GameObject(nome);
		objeto.tag = tag;
		return objeto;
	}

	public static GameObject Com<T> (this GameObject objeto) where T : Component, new() {
		objeto.AddComponent<T>();
		return objeto;
	}

	/// <summary>Level `fase` of a new scene, with saves in `pasta`.</summary>
	public static void Monta (int fase, string pasta) {
		Host.Reset();
		Application.persistentDataPath = pasta;
		Application.loadedLevelName = "Fase" + fase;
		Objeto("OpcoesDeJogo").AddComponent<OpcoesDeJogo>().faseEscolhida = fase;
		Objeto("Main Camera", "MainCamera").Com<Camera>();
		Objeto("Variaveis").Com<ControlaVariaveis>().Com<TempoRegressivo>().Com<NumeroGemas>().Com<MostraAds>();
		Objeto("Musica").Com<AudioSource>().Com<Musica>();
		Objeto("Fase").Com<GiraFase>();
		Objeto("Torneira").Com<Torneira>();
		Objeto("HUD").Com<HUDObjetos>();
		Objeto("BarraDeEnergia").Com<BarraDeEnergia>();
		Objeto("Transicao").Com<TransicaoInicial>();
		jogador = Objeto("WaterBoy", "Player").Com<Rigidbody2D>().Com<CircleCollider2D>().Com<AudioSource>().Com<Pulo>();
		var vida = jogador.AddComponent<Vida>();
		vida.poderAgua = Objeto("PoderAgua").AddComponent<ParticleSystem>();
		vida.poderFogo = Objeto("PoderFogo").AddComponent<ParticleSystem>();
		foreach (var nome in new[] { "WaterBoyRosto", "OlhosRosto", "FundoPromptCompra", "FundoPrompt" }) {
			Objeto(nome).Com<UISprite>().Com<AudioSource>();
		}
		GameObject.Find("FundoPrompt").AddComponent<TweenAlpha>();
		foreach (var nome in new[] { "WaterBoyPromptMorreu", "WaterBoyPromptTempo", "WaterBoyPromptPassou", "PrompCompras", "MUSICAFALHOU", "PromptMorreu", "PromptTempo", "QuantidadeGemas" }) {
			Objeto(nome).Com<AudioSource>();
		}
		for (int i = 1; i <= 3; i++) {
			Objeto("Chave" + i).transform.localScale = Vector3.zero;
			Objeto("Estrela" + i).transform.localScale = Vector3.zero;
		}
		esquerda = Objeto("ControleEsquerda").Com<BoxCollider>().AddComponent<ControleTouch>();
		direita = Objeto("ControleDireita").Com<BoxCollider>().AddComponent<ControleTouch>();
		direita.direita = true;
		esquerda.controleReverso = direita;
		direita.controleReverso = esquerda;
		botoes = Objeto("BotaoPrompt").Com<BoxCollider>().AddComponent<BotoesPrompts>();
		botoes.promptMorreu = GameObject.Find("PromptMorreu");
		botoes.promptTempo = GameObject.Find("PromptTempo");
		botoes.quantidadeGemas = GameObject.Find("QuantidadeGemas");
	}

	/// <summary>
	/// A piece of the level with the sound, sprite, still body, colliders and particles that the
	/// pieces use; `ajusta` sets its fields before it wakes.
	/// </summary>
	public static T Peca<T> (string nome, Vector3 posicao, Action<T> ajusta = null) where T : MonoBehaviour, new() {
		var peca = Objeto(nome);
		peca.SetActive(false);
		peca.transform.position = posicao;
		peca.Com<AudioSource>().Com<SpriteRenderer>().Com<Rigidbody2D>().Com<CircleCollider2D>().Com<BoxCollider2D>().Com<ParticleSystem>();
		peca.GetComponent<Rigidbody2D>().isKinematic = true;
		var script = peca.AddComponent<T>();
		ajusta?.Invoke(script);
		peca.SetActive(true);
		return script;
	}

	public static void Toca (Component peca, string contato = "OnCollisionEnter2D") {
		peca.gameObject.SendMessage(contato, contato.Contains("Trigger") ? jogador.GetComponent<CircleCollider2D>() : new Collision2D(jogador));
	}
}
