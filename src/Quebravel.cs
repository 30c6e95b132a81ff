/*
 * Acts as a block that breaks after a set number of player hits. Each hit pushes the player back
 * with an impulse of repulsao, clears grounded and lowers niveis. The colour changes per level,
 * and a 0.1 s pause blocks repeat hits. At zero the block disables its collider, shrinks and is
 * destroyed. DestruidoPorBomba gives callers a way to remove it without any hit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Quebravel : MonoBehaviour {

	//Quantas retangulo pode bater no Player
	
	public int repulsao = 2;
	/// <summary>
	/// The starting level picks the colour in Start; values other than 1 to 3 leave the sprite
	/// colour unchanged.
	/// </summary>
	public int niveis = 3;
	public bool quebravel = true;
	
	public Color corNivel3;
	public Color corNivel2;
	public Color corNivel1;
	
	void Start () {
		
		if(niveis == 3)
			GetComponent<SpriteRenderer>().color = corNivel3;
		else if(niveis == 2)
			GetComponent<SpriteRenderer>().color = corNivel2;
		else if(niveis == 1)
			GetComponent<SpriteRenderer>().color = corNivel1;
		
	}
	
	/// <summary>
	/// The quebravel flag is cleared at once, so contacts during the pause neither count nor push.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col) {
		if( col.gameObject.tag == "Player" && quebravel==true){
			
			//Faz retangulo ficar parado por uma fração de segundos
			quebravel=false;
			
			//Detecta quantidade de colisões
			niveis--;
			
			//Empurra o Player quando ele bater no retangulo
			Vector3 difference = col.transform.position - transform.position;
			float distance = difference.magnitude;
     	    Vector3 direction = difference / distance;
     	    col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(direction.x,direction.y) * repulsao, ForceMode2D.Impulse);
		    col.gameObject.GetComponent<Rigidbody2D>().AddTorque(35);
			
		
			//Diz para o script do Player que ele não está mais no chão
			Pulo.Instance.noChao = false;


				
				// Starting from 3: the first hit gives 2 and corNivel2, the second gives 1 with
				// pitch 1.1 and corNivel1, and the third gives 0 and destruction. A block starting
				// at 2 goes straight to the level-1 branch.
				if(niveis==0){
				GetComponent<CircleCollider2D>().enabled=false;
				// The pitch is set before the Play below, so the breaking hit sounds higher.
				GetComponent<AudioSource>().pitch = 1.2f;
				iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"easeType","easeInBack"));
				// No TempoDeEspera runs here, so quebravel stays false and the dying block ignores
				// later hits.
				StartCoroutine("Destruir");
				}
				else if(niveis==2){
				
				GetComponent<SpriteRenderer>().color = corNivel2;
				StartCoroutine("TempoDeEspera");	
				
				}
				else{
				
				GetComponent<AudioSource>().pitch = 1.1f;	
				GetComponent<SpriteRenderer>().color = corNivel1;
				StartCoroutine("TempoDeEspera");	
				
				}
				
			GetComponent<AudioSource>().Play();
			
			//Limite de chacoalhada
			iTween.ShakePosition(gameObject,iTween.Hash("x",0.1f,"y",0.1f,"time",0.4f));

			
		}
		
	}

	/// <summary>
	/// Removes the block with the same shrink and delay but without disabling the collider or
	/// playing a sound.
	/// </summary>
	public void DestruidoPorBomba(){
		
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"easeType","easeInBack"));
		StartCoroutine("Destruir");
		
	}
	
	void OnCollisionExit2D(Collision2D col) {
  	if( col.gameObject.tag == "Player" ){
	Pulo.Instance.noChao = false;
	}
	}
	
	IEnumerator TempoDeEspera(){
		yield return new WaitForSeconds(0.1f);	
		quebravel=true;
	}
	
	IEnumerator Destruir(){
	// Grounded is cleared at once, and the object is removed after 0.5 s, matching the shrink
	// time.
	Pulo.Instance.noChao = false;	
	yield return new WaitForSeconds(0.5f);	
	Destroy (gameObject);
	}
	
}
