/*
 * Acts as a boost zone that pushes bodies along its local right axis while they stay inside,
 * shaking and playing a sound when the player enters.
 */
using UnityEngine;

public class Nitro : MonoBehaviour {

	public float forca = 10;

 void OnTriggerEnter2D (Collider2D col) {
	if(col.tag == "Player"){
		//Limite de chacoalhada
		iTween.ShakePosition(gameObject,iTween.Hash("y",0.15f,"time",0.5f));
		GetComponent<AudioSource>().Play();
	}
 }

 void OnTriggerStay2D (Collider2D col) {
     // Applies an impulse of forca on every physics step inside the trigger, with no tag check.
     col.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right*forca,ForceMode2D.Impulse);
	 col.gameObject.GetComponent<Rigidbody2D>().AddTorque(35);
 }
}
