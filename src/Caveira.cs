/*
 * Skull hazard that, on contact with a player who is neither dead nor invincible, empties the
 * energy bar, sets vida below vidaMin and plays its particles. With pingPong set it moves back and
 * forth like Agua.
 */
using UnityEngine;

public class Caveira : MonoBehaviour {

	public bool pingPong;
	public float movimentoX = 0;
	public float movimentoY = 0;
	public ParticleSystem particulaCaveira;
	public float tempo = 1;

	void Start(){
		if (pingPong) {
			// Zero keeps that axis at its start; other values are offsets from the start position.
			if (movimentoX == 0) {
				movimentoX = transform.position.x;
			} else {
				movimentoX = transform.position.x + movimentoX;	
			}
			
			if (movimentoY == 0) {
				movimentoY = transform.position.y;
			} else {
				movimentoY = transform.position.y + movimentoY;	
			}
			
			iTween.MoveTo (gameObject,iTween.Hash ("position", new Vector3 (movimentoX,movimentoY,1),"time",tempo,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player" && !Vida.Instance.morreu && !Vida.Instance.invencivel) {
			BarraDeEnergia.Instance.transform.localScale = new Vector3(0,1,1);
			// One below vidaMin, so the value ends strictly under the minimum.
			Vida.Instance.vida = Vida.Instance.vidaMin -1;
			particulaCaveira.Play ();
		}
	}
}
