/*
 * Acts as a clock pickup: on contact with a living player it adds tempo seconds to the countdown,
 * disables its collider and shrinks away before being destroyed.
 */
using UnityEngine;

public class Relogio : MonoBehaviour {

    public float tempo=10;
	
    void OnTriggerEnter2D (Collider2D col){
	
	if (col.gameObject.tag == "Player" && Vida.Instance.morreu==false)
    {
		GetComponent<AudioSource>().Play();
		GetComponent<CircleCollider2D>().enabled=false;
		// Adds to the running countdown, e.g. 10 s by default.
		TempoRegressivo.Instance.tempo += tempo;
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.8f,"oncomplete","DestroiRelogio","easeType","easeInBack","oncompletetarget",gameObject));

    }
	
    }
	
void DestroiRelogio(){
	Destroy (gameObject);
}
  
}
