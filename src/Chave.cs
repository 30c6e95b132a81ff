/*
 * Works as a key pickup. When an object tagged "Player" touches it, through either a trigger or a
 * solid collision, the key plays its sound, raises the shared key count and turns off its
 * collider. It then shrinks to nothing with a particle burst. When the shrink finishes, iTween
 * calls DestroiChave, which pops in the HUD key matching the new count and removes the object two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Chave : MonoBehaviour {

	public ParticleSystem particulaChave;
	
	public bool seMove;
	
	void Awake () {
		
		// With seMove set, the body becomes dynamic so physics can move the key; otherwise its
		// Rigidbody2D setting is left as it is.
		if(seMove)
			GetComponent<Rigidbody2D>().isKinematic = false;
		
	}

	void OnTriggerEnter2D (Collider2D col) {
	if ( col.gameObject.tag == "Player"){
	
		GetComponent<AudioSource>().Play();
		ControlaVariaveis.Instance.qtdChaves++;
		// The collider goes off before the 0.3 s shrink, so further contacts cannot count the same
		// key twice.
		GetComponent<CircleCollider2D>().enabled=false;
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.3f,"oncomplete","DestroiChave","easeType","easeInBack","oncompletetarget",gameObject));	
	    particulaChave.Play();
		
		}
	}
	
	
	void OnCollisionEnter2D (Collision2D col) {
  if( col.gameObject.tag == "Player" ){
	
		GetComponent<AudioSource>().Play();
		ControlaVariaveis.Instance.qtdChaves++;
	    GetComponent<CircleCollider2D>().enabled=false;
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.3f,"oncomplete","DestroiChave","easeType","easeInBack","oncompletetarget",gameObject));		
		particulaChave.Play();
		
	}
  }
  
  void DestroiChave(){
  	// The HUD slot follows the current count, so after the first key "Chave1" is shown; if the
  	// count has already dropped to zero, no slot is drawn.
  	if(ControlaVariaveis.Instance.qtdChaves>0)
    {
	//Desenha chave na HUD
	iTween.ScaleTo(GameObject.Find("Chave" + ControlaVariaveis.Instance.qtdChaves.ToString()),iTween.Hash("scale",new Vector3(1,1,1),"time",0.3f ,"easetype", "easeOutBack"));
    }	
	//Destroi chave
	
	StartCoroutine("DestruirAudio");
  }
	
	void  FixedUpdate () {
			
	// Caps speed at 15 without changing direction, e.g. a velocity of (20,0) becomes (15,0).
	if ( GetComponent<Rigidbody2D>().velocity.magnitude > 15 ) {
			GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized*15;
		}
		
		
			//Max Angular Velocity 
		GetComponent<Rigidbody2D>().angularVelocity = Mathf.Clamp(GetComponent<Rigidbody2D>().angularVelocity, -825, 825);

		
	}
 	
	IEnumerator DestruirAudio(){
		// Waiting 2 s before Destroy lets the pickup sound finish, since destroying the object
		// would also stop its AudioSource.
		yield return new WaitForSeconds(2);	
		Destroy (gameObject);
	}

}
