/*
 * Handles the buttons on the end-of-level, death and time-out prompts. Retry, back-to-map,
 * next-level and skip-tutorial each reset the face sprite to normal size, fade the prompt audio,
 * shrink the gem counter and grow the face to 55 times its size. When that growth ends, iTween's
 * oncomplete calls a private Transicao method that loads the next scene. Revive and extra time
 * spend 120 gems, hide the prompt and, once the shrink ends, VoltarAViver restores the player
 * through the shared Vida singleton; without enough gems they open the purchase prompt instead.
 * Start must run first, because it finds the scene objects the handlers use.
 */
using UnityEngine;
using System.Collections;

public class BotoesPrompts : MonoBehaviour {

	public GameObject rosto, olhos, promptMorreu, promptTempo;
	public bool vemDoPause;
	public GameObject trava, botaoReviver, botaoTempo, textoReviver, textoTempo, quantidadeGemas;
	GameObject waterBoyPromptMorreu, waterBoyPromptTempo, waterBoyPromptPassou, waterBoyPromptCompra, fundoPromptCompra;
	string productId = "waterrevive";
	string productIdExtra = "watertime";

	// Use this for initialization
	void Start () {
		// Objects are found by name each time the scene starts, which overwrites the public rosto
		// and olhos; a renamed object leaves its field null.
		rosto = GameObject.Find("WaterBoyRosto");
		olhos = GameObject.Find("OlhosRosto");
		waterBoyPromptMorreu = GameObject.Find("WaterBoyPromptMorreu");
		waterBoyPromptTempo = GameObject.Find("WaterBoyPromptTempo");
		waterBoyPromptPassou = GameObject.Find("WaterBoyPromptPassou");
		waterBoyPromptCompra = GameObject.Find("PrompCompras");
		fundoPromptCompra = GameObject.Find("FundoPromptCompra");
	}

	public void DeNovo () {
		// Restores normal time so the tweens below, which do not set ignoretimescale, still play
		// when this is called from a paused state.
		Time.timeScale = 1;
		OpcoesDeJogo.Instance.veioDoMapa = false;
		rosto.GetComponent<UISprite>().enabled = true;
		olhos.GetComponent<UISprite>().enabled = true;
		// Resetting to 1 makes the growth to 55 always start from normal size.
		rosto.transform.localScale = new Vector3(1f, 1f, 1f);
		iTween.ScaleTo(quantidadeGemas, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
		iTween.AudioTo(waterBoyPromptMorreu, iTween.Hash("volume", 0,"time", 0.3f));
		iTween.AudioTo(waterBoyPromptTempo, iTween.Hash("volume", 0,"time", 0.3f));
		// After a death or time-out, the face grows after a 0.3 s delay, which matches TocaSom's
		// 0.3 s wait and the 0.3 s audio fade. From the pause menu it plays its sound and grows at
		// once.
		if(!vemDoPause){
			StartCoroutine("TocaSom");
			iTween.ScaleTo(rosto, iTween.Hash("scale", new Vector3 (55f, 55f, 1f),"time", 0.4f, "delay", 0.3f, "oncomplete", "TransicaoDeNovo", "oncompletetarget", gameObject));
		}else{
			rosto.GetComponent<AudioSource>().Play();
			iTween.ScaleTo(rosto, iTween.Hash("scale", new Vector3 (55f, 55f, 1f),"time", 0.4f, "oncomplete", "TransicaoDeNovo", "oncompletetarget", gameObject));
		}
	}

	void TransicaoDeNovo () {
		// For example, faseEscolhida 3 reloads scene "Fase3".
		Application.LoadLevel("Fase"+OpcoesDeJogo.Instance.faseEscolhida.ToString());
	}

	public void VoltaMapa () {
		Time.timeScale = 1;
		OpcoesDeJogo.Instance.veioDaFase = true;
		OpcoesDeJogo.Instance.passaFase = false;
		rosto.GetComponent<UISprite>().enabled = true;
		olhos.GetComponent<UISprite>().enabled = true;
		rosto.transform.localScale = new Vector3(1f, 1f, 1f);
		iTween.ScaleTo(quantidadeGemas, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
		iTween.AudioTo(waterBoyPromptMorreu, iTween.Hash("volume", 0,"time", 0.3f));
		iTween.AudioTo(waterBoyPromptTempo, iTween.Hash("volume", 0,"time", 0.3f));
		if(!vemDoPause){
			StartCoroutine("TocaSom");
			iTween.ScaleTo(rosto, iTween.Hash("scale", new Vector3 (55f, 55f, 1f),"time", 0.4f, "delay", 0.3f, "oncomplete", "TransicaoVoltaMapa", "oncompletetarget", gameObject));
		}else{
			// Only the pause path shows an ad before leaving for the map.
			MostraAds.Instance.MostraAd();
			rosto.GetComponent<AudioSource>().Play();
			iTween.ScaleTo(rosto, iTween.Hash("scale", new Vector3 (55f, 55f, 1f),"time", 0.4f, "oncomplete", "TransicaoVoltaMapa", "oncompletetarget", gameObject));
		}
	}
	
	void TransicaoVoltaMapa () {
		Application.LoadLevel("Mapa");
	}

	public void PassaFase () {
		// Turning off this button's collider stops a second click from running this again while
		// the transition plays, which would add the gems twice.
		GetComponent<BoxCollider>().enabled = false;
		OpcoesDeJogo.Instance.veioDaFase = true;
		rosto.GetComponent<UISprite>().enabled = true;
		olhos.GetComponent<UISprite>().enabled = true;
		rosto.transform.localScale = new Vector3(1f, 1f, 1f);
		iTween.ScaleTo(quantidadeGemas, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "delay", 0.3f, "easetype", iTween.EaseType.easeInBack));
		if(Torneira.Instance.daGemas){
			// When Torneira grants gems for the level, this adds 5 to the saved gem total (40
			// becomes 45) and then refreshes the on-screen count.
			ES2.Save<int>(ES2.Load<int>("waterboy.txt?tag=gemas") + 5, "waterboy.txt?encrypt=true&tag=gemas");
			NumeroGemas.Instance.AtualizarGemas();
		}
		StartCoroutine("TocaSom");
		iTween.AudioTo(waterBoyPromptPassou, iTween.Hash("volume", 0,"time", 0.3f));
		iTween.ScaleTo(rosto, iTween.Hash("scale", new Vector3 (55f, 55f, 1f),"time", 0.4f, "delay", 0.3f, "oncomplete", "TransicaoVoltaMapa", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The 0.3 s wait makes the face sound start as the growth tween's delay ends.
	/// </summary>
	IEnumerator TocaSom() {
		yield return new WaitForSeconds (0.3f);
		rosto.GetComponent<AudioSource>().Play();
	}

	public void Reviver(){
		// Reviving costs 120 gems: a total of 150 is saved as 30. With 119 the else branch opens
		// the purchase prompt and nothing is spent.
		if(NumeroGemas.Instance.numeroGemas >= 120){
			ES2.Save<int>(ES2.Load<int>("waterboy.txt?tag=gemas") - 120, "waterboy.txt?encrypt=true&tag=gemas");
			NumeroGemas.Instance.AtualizarGemas();
			OpcoesDeJogo.Instance.veioDoMapa = false;
			OpcoesDeJogo.Instance.veioDaFase = false;
			OpcoesDeJogo.Instance.passaFase = false;

			GameObject fundoPrompt = GameObject.Find("FundoPrompt");

			// Collapses the backdrop behind the prompt and switches its alpha tween off and on
			// with from and to rewritten around the re-enable.
			fundoPrompt.transform.localScale = new Vector3(0f, 0f, 1f);
			
			TweenAlpha tweenAlpha = fundoPrompt.GetComponent<TweenAlpha>();
			tweenAlpha.enabled = false;
			tweenAlpha.from = 1;
			tweenAlpha.to = 0;
			tweenAlpha.enabled = true;
			tweenAlpha.from = 0;
			tweenAlpha.to = 1;
			
			// Play resumes with the music back at 0.8 volume and the failure music stopped.
			Musica.Instance.GetComponent<AudioSource>().volume = 0.8f;
			GameObject.Find("MUSICAFALHOU").GetComponent<AudioSource>().Stop();
			promptMorreu.GetComponent<AudioSource>().Stop();
			// VoltarAViver runs only after this 0.4 s shrink, so the player returns once the
			// prompt is gone; the gem counter shrinks 0.3 s after the prompt starts.
			iTween.ScaleTo(promptMorreu, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "delay", 0.3f, "oncomplete", "VoltarAViver", "oncompletetarget", gameObject));
			iTween.ScaleTo(quantidadeGemas, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutBack));
			HUDObjetos.Instance.PoeHUD();
		}else{
			// Shows the purchase backdrop fully opaque and pops in the purchase prompt with its
			// sound.
			fundoPromptCompra.GetComponent<UISprite>().alpha = 1;
			fundoPromptCompra.transform.localScale = new Vector3(1f, 1f, 1f);
			waterBoyPromptCompra.GetComponent<AudioSource>().Play();
			iTween.ScaleTo(waterBoyPromptCompra, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}
	}

	public void TempoExtra(){
		if(NumeroGemas.Instance.numeroGemas >= 120){
			ES2.Save<int>(ES2.Load<int>("waterboy.txt?tag=gemas") - 120, "waterboy.txt?encrypt=true&tag=gemas");
			NumeroGemas.Instance.AtualizarGemas();
			OpcoesDeJogo.Instance.veioDoMapa = false;
			OpcoesDeJogo.Instance.veioDaFase = false;
			OpcoesDeJogo.Instance.passaFase = false;
			// Unlike Reviver, this also clears the time-out death flag.
			Vida.Instance.morreuTempo = false;

			GameObject fundoPrompt = GameObject.Find("FundoPrompt");

			fundoPrompt.transform.localScale = new Vector3(0f, 0f, 1f);
			
			TweenAlpha tweenAlpha = fundoPrompt.GetComponent<TweenAlpha>();
			tweenAlpha.enabled = false;
			tweenAlpha.from = 1;
			tweenAlpha.to = 0;
			tweenAlpha.enabled = true;
			tweenAlpha.from = 0;
			tweenAlpha.to = 1;

			Musica.Instance.GetComponent<AudioSource>().volume = 0.8f;
			GameObject.Find("MUSICAFALHOU").GetComponent<AudioSource>().Stop();
			promptTempo.GetComponent<AudioSource>().Stop();
			// The countdown restarts at 20 before play resumes.
			TempoRegressivo.Instance.tempo = 20f;
			iTween.ScaleTo(promptTempo, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "delay", 0.3f, "oncomplete", "VoltarAViver", "oncompletetarget", gameObject));
			iTween.ScaleTo(quantidadeGemas, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutBack));
			HUDObjetos.Instance.PoeHUD();
		}else{
			fundoPromptCompra.GetComponent<UISprite>().alpha = 1;
			fundoPromptCompra.transform.localScale = new Vector3(1f, 1f, 1f);
			waterBoyPromptCompra.GetComponent<AudioSource>().Play();
			iTween.ScaleTo(waterBoyPromptCompra, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}
	}

	IEnumerator TiraCompra(){
		yield return new WaitForSeconds (1f);
		OpcoesDeJogo.Instance.emCompra = false;
	}
	
	/// <summary>
	/// Called by iTween's oncomplete. It resets life to its initial value, re-enables physics and
	/// collision, restores the player's and the energy bar's scale, and turns on invincibility
	/// through Vida.Invencivel.
	/// </summary>
	void VoltarAViver () {
		Vida.Instance.morreu = false;
		Vida.Instance.invencivel = true;
		Vida.Instance.Invencivel();
		BarraDeEnergia.Instance.transform.localScale = new Vector3 (1f, 1f, 1f);
		Vida.Instance.vida = Vida.Instance.vidaInicial;
		Vida.Instance.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
		Vida.Instance.gameObject.GetComponent<CircleCollider2D>().enabled = true;
		Vida.Instance.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void PassaTutorial () {
		// Sets the flags as for an entry from the map before Tutorial2 is loaded.
		OpcoesDeJogo.Instance.veioDoMapa = true;
		OpcoesDeJogo.Instance.veioDaFase = false;
		OpcoesDeJogo.Instance.passaFase = false;
		rosto.GetComponent<UISprite>().enabled = true;
		olhos.GetComponent<UISprite>().enabled = true;
		rosto.transform.localScale = new Vector3(1f, 1f, 1f);
		StartCoroutine("TocaSom");
		iTween.AudioTo(waterBoyPromptPassou, iTween.Hash("volume", 0,"time", 0.3f));
		iTween.ScaleTo(rosto, iTween.Hash("scale", new Vector3 (55f, 55f, 1f),"time", 0.4f, "delay", 0.3f, "oncomplete", "TransicaoVoltaMapaTutorial", "oncompletetarget", gameObject));
		iTween.ScaleTo(quantidadeGemas, iTween.Hash("scale", new Vector3 (0f, 0f, 1f),"time", 0.4f, "delay", 0.3f, "easetype", iTween.EaseType.easeInBack));
	}
	
	void TransicaoVoltaMapaTutorial () {
		Application.LoadLevel("Tutorial2");
	}
}
