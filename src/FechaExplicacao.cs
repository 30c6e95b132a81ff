/*
 * Closes an explanation prompt: hides its backdrop, shrinks the prompt during pause, then restores
 * normal time when the shrink ends.
 */
using UnityEngine;

public class FechaExplicacao : MonoBehaviour {

	public GameObject fundoPrompt, promptAcoes;

	public void Fecha () {
		fundoPrompt.transform.localScale = new Vector3(0f, 0f, 1f);
		fundoPrompt.GetComponent<TweenAlpha>().enabled = false;
		iTween.ScaleTo(promptAcoes, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),"time", 0.1f, "ignoretimescale", true, "oncomplete", "Inicia", "oncompletetarget", gameObject));
    }

	void Inicia () {
		Time.timeScale = 1;
	}
}
