using System;
using System.IO;
using UnityEngine;

// Plays a short level 1 with the game's own scripts: the scene is built as the editor would, and
// this program does the engine's part (contacts, touches, time, a button tap). Every figure it
// prints comes from the game's classes.
public static class Program {

	public static void Main (string[] args) {
		string pasta = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "exemplo-saves");
		Directory.CreateDirectory(pasta);
		Application.persistentDataPath = pasta;
		// A player past the tutorial, with gems from earlier levels.
		ES2.Save<int>(130, "waterboy.txt?tag=gemas");
		ES2.Save<int>(5, "waterboy.txt?tag=tutorial");

		Cena.Monta(1, pasta);
		Torneira.Instance.daGemas = true;
		var fogo = Cena.Peca<Fogo>("Fogo", new Vector3(2, 0, 1), f => f.gameObject.AddComponent<EditModeGridSnap>());
		var agua = Cena.Peca<Agua>("Agua", new Vector3(-2, 0, 1), a => a.gameObject.AddComponent<EditModeGridSnap>());
		var chave = Cena.Peca<Chave>("Chave", new Vector3(0, 2, 1), c => c.particulaChave = c.GetComponent<ParticleSystem>());
		var fechadura = Cena.Peca<Fechadura>("Fechadura", new Vector3(0, 3, 1), f => f.somFechaduraAberta = Cena.Objeto("SomFechadura").AddComponent<AudioSource>());
		var estrela = Cena.Peca<Estrela>("Estrela", new Vector3(1, 2, 1), e => {
			e.numeroEstrela = 2;
			e.particulaEstrelaContinua = e.GetComponent<ParticleSystem>();
			e.particulaEstrela = e.gameObject.AddComponent<ParticleEmitter>();
		});
		var relogio = Cena.Peca<Relogio>("Relogio", new Vector3(-1, 2, 1));
		var congela = Cena.Peca<Congela>("Congela", new Vector3(0, -2, 1), c => c.particulasCongela = c.GetComponent<ParticleSystem>());
		var bloco = Cena.Peca<Quebravel>("Bloco", new Vector3(1, -2, 1), q => q.tag = "Quebravel");
		var caveira = Cena.Peca<Caveira>("Caveira", new Vector3(-1, -2, 1), c => c.particulaCaveira = c.GetComponent<ParticleSystem>());
		var chao = Cena.Objeto("Chao");

		Host.Run(0.5f);
		Passo("the level opens");

		Cena.Toca(fogo);
		for (int i = 0; i < 20; i++) { Cena.Toca(fogo, "OnCollisionStay2D"); Host.Frame(); }
		Passo("20 steps on fire");
		Cena.Toca(fogo, "OnCollisionExit2D");

		Cena.Toca(agua);
		for (int i = 0; i < 10; i++) { Cena.Toca(agua, "OnCollisionStay2D"); Host.Frame(); }
		Cena.Toca(agua, "OnCollisionExit2D");
		Passo("10 steps in water");

		Cena.Toca(chave, "OnTriggerEnter2D");
		Host.Run(0.5f);
		Passo("a key picked up; HUD key icon scale " + GameObject.Find("Chave1").transform.localScale.x);

		Cena.Toca(fechadura);
		Passo("the lock opened with it");

		Cena.Toca(estrela, "OnTriggerEnter2D");
		Host.Run(0.5f);
		Passo("star slot 2 taken; star recorded as " + ControlaVariaveis.Instance.quaisEstrelas[0]);

		Cena.Toca(relogio, "OnTriggerEnter2D");
		Passo("a clock picked up");

		Cena.Toca(congela);
		Host.Frame();
		Passo("freeze: music pitch " + Musica.Instance.GetComponent<AudioSource>().pitch + ", tap speed " + Torneira.Instance.velocidade);
		Host.Run(10.1f);
		Passo("freeze over: music pitch " + Musica.Instance.GetComponent<AudioSource>().pitch + ", tap speed " + Torneira.Instance.velocidade);

		for (int i = 1; i <= 3; i++) {
			Cena.Toca(bloco);
			Host.Run(0.2f);
			Passo("block hit " + i + ": " + (bloco ? "levels left " + bloco.niveis : "broken"));
		}
		Host.Run(0.5f);
		Passo("the block is " + (bloco ? "still there" : "gone"));

		Cena.jogador.SendMessage("OnCollisionEnter2D", new Collision2D(chao));
		Cena.direita.SendMessage("OnPress", true);
		Host.Run(0.5f);
		Cena.direita.SendMessage("OnPress", false);
		Passo("right control held 0.5 s: velocity x " + Cena.jogador.GetComponent<Rigidbody2D>().velocity.x.ToString("0.0") + ", on the ground " + Pulo.Instance.noChao);
		for (int i = 0; i < 2; i++) {
			Cena.direita.SendMessage("OnPress", true);
			Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
			Host.Frame();
			Cena.direita.SendMessage("OnPress", false);
			Host.Frame();
		}
		Passo("double tap on the right control: on the ground " + Pulo.Instance.noChao);

		Cena.Toca(caveira);
		Host.Frame();
		Passo("a skull touched");

		Cena.botoes.SendMessage("Reviver");
		Host.Run(1f);
		Passo("Reviver tapped: invincible " + Vida.Instance.invencivel);

		GameObject.Find("Torneira").SendMessage("OnTriggerEnter2D", Cena.jogador.GetComponent<CircleCollider2D>());
		Passo("the tap reached: level finished " + Vida.Instance.terminouFase);
		Cena.botoes.SendMessage("PassaFase");
		Host.Run(1f);
		Passo("PassaFase tapped");
	}

	static void Passo (string passo) {
		var v = Vida.Instance;
		var c = ControlaVariaveis.Instance;
		Console.WriteLine("t={0,5:0.00}s {1,-58} | life {2,5:0.0} bar {3:0.00}{4} | keys {5} stars {6} | countdown {7,4:0.0} | spin {8} at {9,6:0.0} | gems {10} | scene {11}",
			Time.time, passo, v.vida, BarraDeEnergia.Instance.transform.localScale.x, v.morreu ? " DEAD" : "",
			c.qtdChaves, c.qtdEstrelas, TempoRegressivo.Instance.tempo, GiraFase.Instance.velocidade,
			GiraFase.Instance.transform.localRotation.eulerAngles.z, NumeroGemas.Instance.numeroGemas, Application.loadedLevelName);
	}
}
