/*
 * Reads the left and right touch controls for the player. NGUI's OnPress sets Pulo's left or right
 * pressed flag, with different rules for each tutorial step held in
 * ControlaVariaveis.qualTutorial. Update turns two quick touches on a held control into a jump
 * through Pular. During the tutorial, coroutines hide the hint prompts and save the reached step
 * under the tutorial tag; step 5 or higher counts as finished. Each control refers to the opposite
 * one through controleReverso, so a touch on one clears the other's tap timer.
 */
using UnityEngine;
using System.Collections;

public class ControleTouch : MonoBehaviour {

	public bool direita;
	public float tempo;
	public bool pressionado;
	public string nome = ""; 
	public string nomeClicado = ""; 
	public int tocouTutorial;
	int tutorial;
	public ControleTouch controleReverso;
	public bool tapping = false;
	/// <summary>
	/// Two touches less than 0.25 s apart count as a double tap.
	/// </summary>
	private float tapTime = 0.25F;
	public float LastTap = 0.0f;
	bool entrouTut2;

	// Use this for initialization
	void Start () {
		tocouTutorial = 0;
		// Tutorial scenes fix the step (Tutorial1 starts at 1, Tutorial2 at 3); any other scene
		// uses the saved step.
		if(Application.loadedLevelName == "Tutorial1"){
			tutorial = 1;
		}else if (Application.loadedLevelName == "Tutorial2"){
			tutorial = 3;
		}else {
			tutorial = ES2.Load<int>("waterboy.txt?tag=tutorial");
		}
		
		// Step 5 or more means the tutorial is done, so the control is enabled for normal play.
		if(tutorial >= 5){
			ControlaVariaveis.Instance.noTutorial = false;
			GetComponent<BoxCollider>().enabled = true;
		}
		if(direita){
			nome = "ControleDireita";
		}else {
			nome = "ControleEsquerda";
		}
		// In step 1 only the left control gets a collider, so only it can be pressed.
		if(ControlaVariaveis.Instance.qualTutorial == 1){
			if(!direita){
				GetComponent<BoxCollider>().enabled = true;
			}
		}
	}

	void OnPress(bool pressed){
		// With no TransicaoInicial in the scene, presses are handled plainly in the final else
		// branch.
		if(TransicaoInicial.Instance){
			if(!ControlaVariaveis.Instance.noTutorial){
				if(pressed) {
					nomeClicado = gameObject.name;
					Pulo.Instance.direita = direita;
					if(direita){
						Pulo.Instance.controlePressionadoDireita = true;
					}else{
						Pulo.Instance.controlePressionadoEsquerda = true;
					}
				}else{
					nomeClicado = "";
					if(direita){
						Pulo.Instance.controlePressionadoDireita = false;
					}else{
						Pulo.Instance.controlePressionadoEsquerda = false;
					}
				}
			}else {
				// During the tutorial, presses are ignored until the opening transition has
				// started.
				if(TransicaoInicial.Instance.iniciou){
					if(ControlaVariaveis.Instance.qualTutorial == 1){
						if(direita){
							// In step 1, any press reaching the right control turns its collider
							// off.
							GetComponent<BoxCollider>().enabled = false;
						}
						if(!direita){
							if(pressed) {
								nomeClicado = gameObject.name;
								GameObject maoTutorial = GameObject.Find("MaoTutorial1");
								maoTutorial.GetComponent<PulsaObjetos>().enabled = false;
								iTween.Stop(maoTutorial);
								iTween.ScaleTo(maoTutorial, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.4f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
								Pulo.Instance.direita = direita;
								if(direita){
								}else{
									Pulo.Instance.controlePressionadoEsquerda = true;
								}
							}else{
								nomeClicado = "";
								if(direita){
									Pulo.Instance.controlePressionadoDireita = false;
								}else{
									Pulo.Instance.controlePressionadoEsquerda = false;
								}
							}
						}
					}else if(ControlaVariaveis.Instance.qualTutorial == 2){
						if(pressed) {
							// TiraTutorial runs its body only once per control, because it sets
							// entrouTut2.
							StartCoroutine("TiraTutorial");
							nomeClicado = gameObject.name;
							Pulo.Instance.direita = direita;
							if(direita){
								Pulo.Instance.controlePressionadoDireita = true;
								Pulo.Instance.controlePressionadoEsquerda = false;
							}else{
								Pulo.Instance.controlePressionadoEsquerda = false;
							}
						}else{
							nomeClicado = "";
							if(direita){
								Pulo.Instance.controlePressionadoDireita = false;
							}else{
								Pulo.Instance.controlePressionadoEsquerda = false;
							}
						}
					} else {
						if(pressed) {
							nomeClicado = gameObject.name;
							Pulo.Instance.direita = direita;
							if(direita){
								Pulo.Instance.controlePressionadoDireita = true;
							}else{
								Pulo.Instance.controlePressionadoEsquerda = true;
							}
						}else{
							nomeClicado = "";
							if(direita){
								Pulo.Instance.controlePressionadoDireita = false;
							}else{
								Pulo.Instance.controlePressionadoEsquerda = false;
							}
						}
					}
				}
			}
		}else {
			if(pressed) {
				nomeClicado = gameObject.name;
				Pulo.Instance.direita = direita;
				if(direita){
					Pulo.Instance.controlePressionadoDireita = true;
				}else{
					Pulo.Instance.controlePressionadoEsquerda = true;
				}
			}else{
				nomeClicado = "";
				if(direita){
					Pulo.Instance.controlePressionadoDireita = false;
				}else{
					Pulo.Instance.controlePressionadoEsquerda = false;
				}
			}
		}
	}

	/// <summary>
	/// Outside the tutorial every call jumps. Steps 1 and 2 ignore jumps. Step 3 jumps and, while
	/// the step is below 5, hides the step-3 hint and starts TiraTutorial3; later steps just jump.
	/// </summary>
	public void Pular(bool pressed){
		if(!ControlaVariaveis.Instance.noTutorial){
			Pulo.Instance.Pular();
		}else {
			if(ControlaVariaveis.Instance.qualTutorial == 1) {
				return;
			}else if(ControlaVariaveis.Instance.qualTutorial == 2) {
				return;
			}else if(ControlaVariaveis.Instance.qualTutorial == 3) {								
				Pulo.Instance.Pular();				
				if(tutorial < 5) {
					StartCoroutine("TiraTutorial3");
					iTween.ScaleTo(GameObject.Find("Tutorial3"), iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.4f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
					GameObject maoTutorial3 = GameObject.Find("MaoTutorial3");
					maoTutorial3.GetComponent<PulsaObjetos>().enabled = false;
					iTween.Stop(maoTutorial3);
					iTween.ScaleTo(maoTutorial3, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.4f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
				}
			}else {
				Pulo.Instance.Pular();
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Two or more touches at once are ignored.
		if(Input.touchCount < 2) {
			for (int i = 0; i < Input.touchCount; ++i) {
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					// Only the control being held, whose GameObject name equals nome, counts the
					// touch.
					if(nomeClicado == nome ) {
						// Clears the opposite control's last tap time so that a touch there
						// followed by one here does not pair up as a double tap.
						controleReverso.LastTap = 0;
						// Example: a touch at 10.0 s sets tapping and LastTap. A second touch at
						// 10.2 s gives 0.2 < 0.25, so Pular runs and tapping resets. A second
						// touch at 10.3 s instead just becomes the new first tap.
						if(!tapping) {
							// Start tapping
							tapping = true;
						}
						// Detect valid tap
						if (tapping && Time.time - LastTap < tapTime) {
							// Valid tap detected.
							// Send tap message:
							Pular(false);
							// Stop tapping:
							tapping = false;
						}
						// Record time of this last tap:
						LastTap = Time.time;
					}
				}
			}
		}
	}

	IEnumerator TiraTutorial () {
		if(!entrouTut2) {
			entrouTut2 = true;
			// Saves step 2 at once; after 4 s the step-2 hint and hand are stopped and collapsed.
			ES2.Save<int>(2, "waterboy.txt?tag=tutorial");
			yield return new WaitForSeconds (4f);
			iTween.Stop(GameObject.Find("Tutorial2"));
			iTween.ScaleTo(GameObject.Find("Tutorial2"), iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.4f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
			GameObject mao = GameObject.Find("MaoTutorial2");
			mao.GetComponent<PulsaObjetos>().enabled = false;
			iTween.Stop(mao);
			mao.transform.localScale = new Vector3(0f, 0f, 0f);
		}
	}

	IEnumerator TiraTutorial3 () {
		yield return new WaitForSeconds (3f);
		// tocouTutorial becomes 4 below, so if several jumps started this coroutine, only the
		// first one to finish shows the prompts. The sequence shows hint 4 for 3 s, waits 2 s,
		// saves and enters step 5, then shows hint 5 for 3 s.
		if(tocouTutorial < 4) {
			ControlaVariaveis.Instance.qualTutorial = 4;
			GameObject promptTutorial4 = GameObject.Find("Tutorial4");
			promptTutorial4.GetComponent<AudioSource>().Play();
			iTween.ScaleTo(promptTutorial4, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
			tocouTutorial = 4;
			yield return new WaitForSeconds (3f);
			iTween.ScaleTo(GameObject.Find("Tutorial4"), iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.4f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
			yield return new WaitForSeconds (2f);
			ES2.Save<int>(5, "waterboy.txt?tag=tutorial");
			ControlaVariaveis.Instance.qualTutorial = 5;
			GameObject promptTutorial5 = GameObject.Find("Tutorial5");
			promptTutorial5.GetComponent<AudioSource>().Play();
			iTween.ScaleTo(promptTutorial5, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),"time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds (3f);			
			iTween.ScaleTo(promptTutorial5, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.4f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
		}
	}
}
