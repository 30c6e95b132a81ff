/*
 * Acts as a lock opened by player contact. With at least one key, it plays the unlock sound,
 * shrinks away, hides the HUD key for the current count and uses up one key. Without a key, it
 * shakes and plays its own sound. It clears the player's grounded flag on exit and when it is
 * destroyed.
 */
using UnityEngine;

public class Fechadura : MonoBehaviour {
	
	public AudioSource somFechaduraAberta; 
	
	void OnCollisionEnter2D(Collision2D col) {
  	if( col.gameObject.tag == "Player" ){
    //Calcula quantidade de chaves
	if(ControlaVariaveis.Instance.qtdChaves>=1){
		
	if(!somFechaduraAberta.isPlaying && Vida.Instance.morreu==false)
			somFechaduraAberta.Play();
	
	//Destroi FECHADURA
	GetComponent<BoxCollider2D>().enabled=false;
	iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.8f,"oncomplete","DestroiFechadura","easeType","easeInBack","oncompletetarget",gameObject));
	
	//Destroi CHAVE
	iTween.Stop(GameObject.Find("Chave" + ControlaVariaveis.Instance.qtdChaves.ToString()));
	iTween.ScaleTo(GameObject.Find("Chave" + ControlaVariaveis.Instance.qtdChaves.ToString()),iTween.Hash("scale",new Vector3(0,0,1),"time",0.6f ,"easetype", "easeInBack"));
	
	ControlaVariaveis.Instance.qtdChaves--;
	
	}
	else
	//Caso monstro tente abrir fechadura sem chave
	{
		
	if( GetComponent<AudioSource>().isPlaying == false && Vida.Instance.morreu==false)
	{
		GetComponent<AudioSource>().Play();
	
	//Limite de chacoalhada
	iTween.ShakePosition(gameObject,iTween.Hash("x",0.1f,"y",0.1f,"time",0.4f));
	}
		
	}
	
	
	}		
 	}

	void OnCollisionExit2D(Collision2D col) {
  	if( col.gameObject.tag == "Player" ){
	Pulo.Instance.noChao = false;
	}
	}

	
	void DestroiFechadura(){
		// The player may be standing on the lock, so the grounded flag is cleared as the lock
		// disappears.
		Pulo.Instance.noChao = false;
		Destroy (gameObject);
	}
	
}
