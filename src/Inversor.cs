/*
 * Acts as a bumper that reverses the stage's spin direction on player contact. It pushes and spins
 * the player, toggles GiraFase.inverte and shakes. Then it disables its own GiraObjetos for a 4 s
 * cooldown, during which further contacts do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Inversor : MonoBehaviour {
	
	public bool tempoDeEspera;
	
	void OnCollisionEnter2D(Collision2D col) {
		
		if( col.gameObject.tag == "Player" && tempoDeEspera==false){
			
			GetComponent<AudioSource>().Play();
			
			//Empurra o Player quando ele toca no Inversor
			Vector3 difference = col.transform.position - transform.position;
			float distance = difference.magnitude;
     	    Vector3 direction = difference / distance;
     	    col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(direction.x,direction.y) * 4, ForceMode2D.Impulse);
		    col.gameObject.GetComponent<Rigidbody2D>().AddTorque(35);
			
			//Muda a direção do giro
			if(GiraFase.Instance.inverte==false){
				GiraFase.Instance.inverte=true;
			}
			else
				{ GiraFase.Instance.inverte=false; }
			
			tempoDeEspera = true;
			// Rotation stops during the cooldown and comes back when TempoDeEspera ends.
			GetComponent<GiraObjetos>().enabled=false;
			StartCoroutine("TempoDeEspera");
			
			//Limite de chacoalhada
			iTween.ShakePosition(gameObject,iTween.Hash("x",0.1f,"y",0.1f,"time",0.4f));

			
		}
		
	}

	
	IEnumerator TempoDeEspera(){
		
		yield return new WaitForSeconds(4);
		tempoDeEspera = false;
		GetComponent<GiraObjetos>().enabled=true;
		
	}
	

}
