/*
 * Water hazard that raises Vida.Instance.vida by taxaDeVida on every physics step the player stays
 * in contact, unless the player is dead or invincible. While contact lasts it plays its own
 * AudioSource and Vida's poderAgua effect, and it stops both on exit. When pingPong is set it
 * moves back and forth with iTween. Each frame it copies GiraFase's rotation.
 */
using UnityEngine;

public class Agua : MonoBehaviour {
	
	public bool pingPong;
	public float movimentoX = 0;
	public float movimentoY = 0;
	public float tempo = 1;
	public float taxaDeVida = .3f;
	
	
	void Start(){
		if (pingPong) {
			GetComponent<EditModeGridSnap>().enabled = false;

			// A zero offset keeps that axis at its start; otherwise the offset is relative, e.g. x
			// 2 with movimentoX 3 gives a target x of 5.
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
	
	void OnCollisionStay2D(Collision2D col){
		if (col.gameObject.tag == "Player" && !Vida.Instance.morreu && !Vida.Instance.invencivel) {
			// The gain depends on contact time, e.g. 50 steps at .3 adds 15.
			Vida.Instance.vida += taxaDeVida;
			if (!GetComponent<AudioSource>().isPlaying && !Vida.Instance.morreu) {
				GetComponent<AudioSource>().Play();
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player" && !Vida.Instance.morreu && !Vida.Instance.invencivel) {
			Vida.Instance.poderAgua.Play();
		}
	}

	void OnCollisionExit2D(Collision2D col){
		if (col.gameObject.tag == "Player" && !Vida.Instance.morreu) {
			// Exit ignores invencivel, so effects started before invincibility still stop.
			Vida.Instance.poderAgua.Stop();
			GetComponent<AudioSource>().Stop();
		}
	}

	void Update(){
		//Rotação
		transform.localRotation = GiraFase.Instance.gameObject.transform.localRotation;

		if (Vida.Instance.morreu) {
			GetComponent<AudioSource>().Stop();
		}
	}
	
}
