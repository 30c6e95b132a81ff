/*
 * Handles the on-screen direction and jump buttons. Hovering in and out sets Pulo's right or left
 * pressed flag, and the jump button calls Pulo.Pular. The first right press and the first jump
 * start coroutines that hide tutorial hints and save progress under the tutorial tag. Because
 * tutorial is static, a step set by one button's coroutine is seen by every HUD instance.
 */
using UnityEngine;
using System.Collections;

public class HUD : MonoBehaviour {

	public bool pulo;
	public bool direita;
	static int tutorial;
	int howToPlay;
	string qualFase;

	// Use this for initialization
	void Start () {
		tutorial = ES2.Load<int>("waterboy.txt?tag=tutorial");
		qualFase = Application.loadedLevelName;
		// Starting howToPlay at 1 in Tutorial2 skips the right-button hint and lets the first jump
		// run TutorialFase2.
		if (qualFase == "Tutorial2"){
			howToPlay = 1;
		}
	}

	public void OnHover() {
		if(!pulo){
			Pulo.Instance.direita = direita;
			if(direita){
				Pulo.Instance.controlePressionadoDireita = true;
				// A saved step of 0 during tutorial step 2 hides the right-button hint;
				// TutorialFase1 then sets tutorial to 2, so this check fails afterwards.
				if(tutorial == 0 && ControlaVariaveis.Instance.qualTutorial == 2){
					StartCoroutine("TutorialFase1");
				}
				if(qualFase == "Tutorial1" && howToPlay == 0){
					howToPlay = 1;
					StartCoroutine("TutorialFase1");
				}
			}else{
				Pulo.Instance.controlePressionadoEsquerda = true;
			}
		}
	}
	
	public void HoverOut() {
		if(!pulo){
			if(direita){
				Pulo.Instance.controlePressionadoDireita = false;
			}else{
				Pulo.Instance.controlePressionadoEsquerda = false;
			}
		}
	}

	public void Pular(bool pressed){
		if(pulo) {
			Pulo.Instance.Pular();
			// Only step 2 passes (greater than 1 and less than 3); TutorialFase2 sets the step to
			// 3 at once, so later jumps skip this.
			if(tutorial >1 && tutorial < 3){
				StartCoroutine("TutorialFase2");
			}
			if(qualFase == "Tutorial2" && howToPlay == 1){
				howToPlay = 2;
				StartCoroutine("TutorialFase2");
			}
		}
	}

	IEnumerator TutorialFase1 (){
		// In Tutorial1 the step is not saved.
		if(qualFase != "Tutorial1"){
			ES2.Save<int>(2, "waterboy.txt?tag=tutorial");
			tutorial = 2;
		}
		GameObject botaoDir = GameObject.Find("DIREITA");
		iTween.Stop(botaoDir);
		botaoDir.GetComponent<PulsaObjetos>().enabled = false;
		botaoDir.transform.localScale = new Vector3(1f, 1f, 1f);
		yield return new WaitForSeconds (2f);
		GameObject promptTutorial = GameObject.Find("Tutorial2");      
		iTween.ScaleTo(promptTutorial, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.5f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
		GameObject seta2 = GameObject.Find("Seta2");
		seta2.transform.localScale = new Vector3(0f, 0f, 1f);
		seta2.GetComponent<MovimentaSetas>().enabled = false;
	}

	IEnumerator TutorialFase2 (){
		tutorial = 3;
		GameObject promptTutorial = GameObject.Find("Tutorial3");      
		iTween.ScaleTo(promptTutorial, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.5f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
		GameObject botaoPulo = GameObject.Find("PULO");
		iTween.Stop(botaoPulo);
		botaoPulo.GetComponent<PulsaObjetos>().enabled = false;
		botaoPulo.transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject seta3 = GameObject.Find("Seta3");
		seta3.transform.localScale = new Vector3(0f, 0f, 1f);
		seta3.GetComponent<MovimentaSetas>().enabled = false;
		yield return new WaitForSeconds (2f);
		promptTutorial = GameObject.Find("Tutorial5");      
		iTween.ScaleTo(promptTutorial, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),"time", 0.5f, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (4f);
		iTween.ScaleTo(promptTutorial, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.5f, "ignoretimescale", true, "easetype", iTween.EaseType.easeInBack));
		// Tutorial2 does not save step 3.
		if(qualFase != "Tutorial2") {
			ES2.Save<int>(3, "waterboy.txt?tag=tutorial");
		}
	}
}
