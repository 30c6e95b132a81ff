/*
 * Acts as a spring: on player contact it plays a sound, launches the player away from its centre
 * with an impulse of 10 plus spin, shakes itself and marks the player as no longer grounded.
 */
using UnityEngine;

public class Mola : MonoBehaviour {
	
void OnCollisionEnter2D(Collision2D col) {
		if( col.gameObject.tag == "Player"){
			
			GetComponent<AudioSource>().Play();
			//Empurra o Player quando ele toca na MOLA
			Vector3 difference = col.transform.position - transform.position;
			float distance = difference.magnitude;
     	    Vector3 direction = difference / distance;
     	    col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(direction.x,direction.y) * 10, ForceMode2D.Impulse);
		    col.gameObject.GetComponent<Rigidbody2D>().AddTorque(35);
			
			//Limite de chacoalhada
			iTween.ShakePosition(gameObject,iTween.Hash("x",0.1f,"y",0.1f,"time",0.4f));
			// Clears grounded right away, since the launch lifts the player off whatever was
			// below.
			Pulo.Instance.noChao = false;
		}	
	}
	
}
