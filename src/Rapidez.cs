/*
 * Acts as a speed power-up. Every player contact pushes the player away. If no cooldown and no
 * shared speed effect are active, it either speeds up GiraFase and Torneira or turns the camera to
 * giroEmGraus over tempoRapido, optionally raising the music pitch. After tempoRapido it restores
 * the speed captured in Start and normal pitch, then clears both flags 0.2 s later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rapidez : MonoBehaviour {
	
	public bool tempoDeEspera;
	public bool aceleraMusica=true;
	
	public bool giraUmaVez;
	public int giroEmGraus;
	
	public float velocidade=5;
	
	public float NovaVelocidade=40;
	public float tempoRapido=10;
	
	public ParticleSystem particulasRapidez;
	
	void Start () {
		
		// The restore value comes from GiraFase at start, replacing the Inspector value.
		velocidade = GiraFase.Instance.velocidade;
		
	}

	void OnCollisionEnter2D(Collision2D col) {
		
		// The push happens on every contact, even during a cooldown.
		if( col.gameObject.tag == "Player"){
			
			//Empurra o Player quando ele toca na Rapidez
			Vector3 difference = col.transform.position - transform.position;
			float distance = difference.magnitude;
     	    Vector3 direction = difference / distance;
     	    col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(direction.x,direction.y) * 4, ForceMode2D.Impulse);
		    col.gameObject.GetComponent<Rigidbody2D>().AddTorque(35);
			
		}
		
		// rapidezAtiva is shared, so only one speed effect from any object runs at a time.
		if( col.gameObject.tag == "Player" && tempoDeEspera==false && ControlaVariaveis.Instance.rapidezAtiva == false){
			
		GetComponent<AudioSource>().Play();
		ControlaVariaveis.Instance.rapidezAtiva = true;
		
		if(giraUmaVez==false){
			
		Torneira.Instance.velocidade = -NovaVelocidade;
		GiraFase.Instance.velocidade = NovaVelocidade;
			
		if(aceleraMusica)
			Musica.Instance.gameObject.GetComponent<AudioSource>().pitch = 1.3f;
		
		tempoDeEspera = true;
		particulasRapidez.Play();
		StartCoroutine("TempoDeEspera");	
			
		}
		else
		{
		//Gira a câmera em uma quantidade de graus X
		tempoDeEspera = true;
		particulasRapidez.Play();
			
		if(aceleraMusica)
			Musica.Instance.gameObject.GetComponent<AudioSource>().pitch = 1.3f;
			
		// Rotates the object named "Main Camera" to an absolute z angle, linearly over the whole
		// effect time.
		iTween.RotateTo(GameObject.Find("Main Camera"),iTween.Hash("rotation", new Vector3(0,0,giroEmGraus),"easetype","linear","time",tempoRapido));
		StartCoroutine("TempoDeEspera");	
		
		}
		
		}
		
	}

	
	IEnumerator TempoDeEspera(){
		
		yield return new WaitForSeconds(tempoRapido);
		
		GetComponent<AudioSource>().Play();
		particulasRapidez.Stop();
		
		// Runs in both branches, so after a camera turn the captured speeds are simply reapplied.
		Torneira.Instance.velocidade = -velocidade;
		GiraFase.Instance.velocidade = velocidade;
		Musica.Instance.gameObject.GetComponent<AudioSource>().pitch = 1.0f;

		
		// The flags stay set 0.2 s past the effect, so a contact in that window starts nothing.
		yield return new WaitForSeconds(0.2f);
		
		ControlaVariaveis.Instance.rapidezAtiva = false;
		tempoDeEspera = false;
	
	}
	
	
}
