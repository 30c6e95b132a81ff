/*
 * Acts as dirt that the player wears away by contact. The first touch makes it dynamic. Each
 * physics step of contact then shrinks it until it is destroyed.
 */
using UnityEngine;

	public class Sujeira : MonoBehaviour {
		
		private float tamanho=1;
		
	void OnCollisionEnter2D(Collision2D col) {
  	if( col.gameObject.tag == "Player" ){
		
		// Becomes dynamic on the first touch, so the player can push it around.
		GetComponent<Rigidbody2D>().isKinematic = false;
		
		if(GetComponent<AudioSource>().isPlaying == false  && Vida.Instance.morreu==false)
			GetComponent<AudioSource>().Play();
		
		}
	}
		
	void OnCollisionStay2D(Collision2D col) {	
	if( col.gameObject.tag == "Player" && Vida.Instance.morreu==false)
	{
	// Shrinks by 0.05 per physics step of contact, so starting from 1 it is destroyed after about
	// 16 steps.
	tamanho-=0.05f;
	transform.localScale = new Vector3(tamanho,tamanho,1);
	
		if(tamanho<=0.2f)	
			Destroy (gameObject);
		
	}	
		
	}
	
	}
