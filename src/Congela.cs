/*
 * Acts as a freeze power-up. On player contact it pushes the player away, raises the shared freeze
 * flag, slows GiraFase to NovaVelocidade and Torneira to its negative, and drops the music pitch
 * to 0.7. After tempoLento seconds it restores the speed captured in Start and clears both flags.
 * The shared flag keeps a second freeze from stacking while one runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Congela : MonoBehaviour {
	
	public bool tempoDeEspera;
	public float velocidade=5;
	public float NovaVelocidade=2;
	public float tempoLento=10;
	
	public ParticleSystem particulasCongela;
	
	void Start () {
		
		// Overwrites the Inspector value, so the restore speed is whatever GiraFase had when this
		// object started.
		velocidade = GiraFase.Instance.velocidade;
		
	}	
	
	void OnCollisionEnter2D(Collision2D col) {
		
		if( col.gameObject.tag == "Player" && tempoDeEspera==false && ControlaVariaveis.Instance.congelamentoAtivo == false ){
			
			GetComponent<AudioSource>().Play();
			ControlaVariaveis.Instance.congelamentoAtivo = true;
			
			//Empurra o Player quando ele toca no Congela
			Vector3 difference = col.transform.position - transform.position;
			float distance = difference.magnitude;
     	    Vector3 direction = difference / distance;
     	    col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(direction.x,direction.y) * 4, ForceMode2D.Impulse);
		    col.gameObject.GetComponent<Rigidbody2D>().AddTorque(35);
		
			Torneira.Instance.velocidade = -NovaVelocidade;
			GiraFase.Instance.velocidade = NovaVelocidade;
			Musica.Instance.gameObject.GetComponent<AudioSource>().pitch = 0.7f;
			
			// The local flag blocks re-use of this object during its own effect; congelamentoAtivo
			// blocks every other freeze.
			tempoDeEspera = true;
			particulasCongela.Play();
			StartCoroutine("TempoDeEspera");
			
		}
		
	}

	
	IEnumerator TempoDeEspera(){
		
		// Torneira is restored to the negative of the same speed, mirroring how the freeze set it.
		yield return new WaitForSeconds(tempoLento);
		
		GetComponent<AudioSource>().Play();
		ControlaVariaveis.Instance.congelamentoAtivo = false;
		
		particulasCongela.Stop();
		
		tempoDeEspera = false;
		Torneira.Instance.velocidade = -velocidade;
		GiraFase.Instance.velocidade = velocidade;
		Musica.Instance.gameObject.GetComponent<AudioSource>().pitch = 1.0f;
		
	}
	

}
