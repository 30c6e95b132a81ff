using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Proibido : MonoBehaviour {

	private GameObject player ;
	
	public float vidaMin = 93;
	
	bool cuspindo;
	
	void Start () {
	
	GetComponent<SpriteRenderer>().enabled = false;
	
	}
	
	
	/// <summary>
	/// Armed on a stay while the player's health is above vidaMin; re-armed only after it pushes.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
	
	
		if(col.tag == "Player" && Vida.Instance.vida > vidaMin){
				
			player = col.gameObject;
			if(!cuspindo){
				cuspindo = true;
				StartCoroutine("Cospe");
			}
			
		}
	
 }
 
  void OnTriggerExit2D(Collider2D col) {
	StopCoroutine("Cospe");
	cuspindo = false;
 }
 
 /// <summary>
 /// Pushes the player up after one second; leaving the area stops it.
 /// </summary>
 IEnumerator Cospe() {
 
 yield return new WaitForSeconds(1);
 cuspindo = false;
 
 player.GetComponent<Rigidbody2D>().AddForce(transform.up*2.5f,ForceMode2D.Impulse);
 if(!GetComponent<AudioSource>().isPlaying)
 GetComponent<AudioSource>().Play();
 
 }
 
}
