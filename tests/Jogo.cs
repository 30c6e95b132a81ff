using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh level 4 of the example's scene for each test, its saves in a new temporary folder, by a
/// player past the tutorial; the test plays the engine's part and runs the first frame.
/// </summary>
public abstract class Jogo : IDisposable {

	readonly string pasta = Directory.CreateTempSubdirectory().FullName;
	protected static GameObject jogador { get { return Cena.jogador; } }
	protected static Rigidbody2D corpo { get { return Cena.jogador.GetComponent<Rigidbody2D>(); } }
	protected static Vida vida { get { return Vida.Instance; } }

	protected Jogo () {
		Cena.Monta(4, pasta);
		ES2.Save<int>(5, "waterboy.txt?tag=tutorial");
	}

	public void Dispose () {
		Directory.Delete(pasta, true);
	}

	protected static GameObject Objeto<T> (string nome) where T : Component, new() {
		return Cena.Objeto(nome).Com<T>();
	}
}
