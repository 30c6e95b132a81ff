/*
 * Acts as a fire hazard that drains the player's health on every physics step of contact. It can
 * shuttle back and forth along an offset using iTween, and it copies the stage's rotation each
 * frame. Fire effects on Vida start on contact and stop on exit, and its sound stops once the
 * player has died.
 */
using UnityEngine;

public class Fogo : MonoBehaviour {
	
	public bool pingPong;
	public float movimentoX = 0;
	public float movimentoY = 0;
	public float tempo = 1;
	
	public float taxaDeVida = 0.3f;
	
	void Start () {
		
	if(pingPong){
	
	GetComponent<EditModeGridSnap>().enabled = false;
	
	// Turns the offsets into absolute targets; zero keeps that axis still. At x = 3 with
	// movimentoX = 2, the target x is 5.
	if(movimentoX==0)
		movimentoX = transform.position.x;
	else
		movimentoX = transform.position.x + movimentoX;
	
	if(movimentoY==0)
		movimentoY = transform.position.y;
	else
		movimentoY = transform.position.y + movimentoY;	
	
	iTween.MoveTo(gameObject,iTween.Hash("position", new Vector3(movimentoX,movimentoY,1),"time",tempo,"easetype","linear","looptype","pingpong"));	
	}
	
	}	
	
	void OnCollisionStay2D (Collision2D col) {
 	if( col.gameObject.tag == "Player" && Vida.Instance.morreu==false && Vida.Instance.invencivel==false)
	{
		// Runs every physics step while touching, so the damage grows with contact time: 0.3 per
		// step by default.
		Vida.Instance.vida-=taxaDeVida;
		
		if(GetComponent<AudioSource>().isPlaying == false  && Vida.Instance.morreu==false)
			GetComponent<AudioSource>().Play();
		
	}
	}
	
	void OnCollisionEnter2D (Collision2D col) {
 	if( col.gameObject.tag == "Player" && Vida.Instance.morreu==false && Vida.Instance.invencivel==false){
  		Vida.Instance.poderFogo.Play();
	}
	}
   
	
	void OnCollisionExit2D (Collision2D col) {
 	if( col.gameObject.tag == "Player" && Vida.Instance.morreu==false)
	{
		Vida.Instance.poderFogo.Stop();
	}
	}
	
	void Update () {
	
	// Matches the GiraFase rotation each frame, so the fire stays lined up as the stage turns.
	transform.localRotation = GiraFase.Instance.gameObject.transform.localRotation;
	
	if( Vida.Instance.morreu )
		GetComponent<AudioSource>().Stop();
	
	}
	
}
