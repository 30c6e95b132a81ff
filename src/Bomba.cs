/*
 * Bomb that arms on the player's first touch by turning dynamic, playing its own sound and pulsing
 * between white and red through iTween. After five seconds it explodes: it enables the
 * PointEffector2D, shakes the main camera, hides the sprite, plays the explosion and costs 5 vida
 * if the player is inside the trigger. It then sets explodiu, which lets OnTriggerStay2D break
 * touching Quebravel objects until the object is destroyed about 2.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Bomba : MonoBehaviour {

	public bool armado;
	public AudioSource somExplosao;
	public ParticleSystem explosao;
	public bool emContatoPlayer;
	public bool explodiu;
	public bool jaAtivaNoInicio;

	void Start(){
		if (jaAtivaNoInicio) {
			GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		// armado makes the countdown start once, however many collisions follow.
		if (col.gameObject.tag == "Player" && !armado) {
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<AudioSource>().Play();
			armado = true;

			Hashtable hash = new Hashtable();
			hash.Add("from", Color.white);
			hash.Add("to", Color.red);
			hash.Add("time", .5f);
			hash.Add("loopType", "pingPong");
			hash.Add("onupdate", "OnColorUpdated");
			iTween.ValueTo(gameObject, hash);
			
			// Started by name, so the string must match the coroutine method name.
			StartCoroutine ("TempoDeEspera");
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "Player"){
			emContatoPlayer = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D col){
		if(col.tag == "Player"){
			emContatoPlayer = false;
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if (col.tag == "Quebravel" && explodiu) {
			col.GetComponent<Quebravel>().DestruidoPorBomba();
		}
	}

	IEnumerator TempoDeEspera(){
		yield return new WaitForSeconds (5f);
		GetComponent<AudioSource>().Stop ();
		somExplosao.Play ();
		GetComponent<PointEffector2D>().enabled = true;
		iTween.ShakePosition(GameObject.Find("Main Camera"), iTween.Hash("x", .4f, "y", .4f, "time", .4f));
		GetComponent<SpriteRenderer> ().enabled = false;
		explosao.Play ();
		if (emContatoPlayer && !Vida.Instance.terminouFase) {
			Vida.Instance.vida -= 5;
		}
		// Set after the damage check, so a Quebravel still inside the trigger is broken on the
		// following trigger-stay callbacks.
		explodiu = true;
		GetComponent<CircleCollider2D>().enabled = false;
		StartCoroutine ("Destroi");
	}
	
	IEnumerator Destroi(){
		// Stops the color pulse before teardown, so the effector stays on only 0.1 seconds and
		// gives one brief push.
		iTween.Stop (gameObject);
		yield return new WaitForSeconds (.1f);
		GetComponent<PointEffector2D>().enabled = false;
		yield return new WaitForSeconds (2f);
		Destroy (gameObject);
	}

	/// <summary>
	/// Raises the color updated event.
	/// </summary>
	/// <param name="color">Color.</param>
	void OnColorUpdated( Color color )
	{
		gameObject.GetComponent<SpriteRenderer>().color = color;
	}

}
