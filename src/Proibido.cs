using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Proibido : MonoBehaviour {

	private GameObject player ;
	
	public float vidaMin = 93;
	
	void Start () {
	
	GetComponent<SpriteRenderer>().enabled = false;
	
	}
	
	
	/// <summary>
	/// Re-armed on every stay while the player's health is above vidaMin.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
	
	
		if(col.tag == "Player" && Vida.Instance.vida > vidaMin){
				
			player = col.gameObject;
			StartCoroutine("Cospe");
			
		}
	
 }
 
  void OnTriggerExit2D(Collider2D col) {
	StopCoroutine("Cospe");
 }
 
 /// <summary>
 /// Pushes the player up after one second; leaving the area stops it.
 /// </summary>
 IEnumerator Cospe() {
 
 yield return new WaitForSeconds(1);
 
 player.GetComponent<Rigidbody2D>().AddForce(transform.up*2.5f,ForceMode2D.Impulse);
 if(!GetComponent<AudioSource>().isPlaying)
 GetComponent<AudioSource>().Play();
 
 }
 
}
