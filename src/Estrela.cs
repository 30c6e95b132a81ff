/*
 * Acts as a collectible star. On trigger contact with a living player it switches particles,
 * raises the shared star counts and records which star was taken. It then shrinks away, shows the
 * next HUD star and removes itself two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Estrela : MonoBehaviour {
	
	public int numeroEstrela = 0;
	public ParticleSystem particulaEstrelaContinua;
	public ParticleEmitter particulaEstrela;
	
	void Awake () {
		
	if(OpcoesDeJogo.Instance)
	{	
	// Turns a per-stage index of 1 to 3 into a global number: on stage 2, star 1 becomes 4 and
	// star 3 becomes 6. Any other value stays as it is.
	switch (numeroEstrela)
	{
	case 1:
		numeroEstrela = (OpcoesDeJogo.Instance.faseEscolhida*3) - 2;
		break;
	case 2:
		numeroEstrela = (OpcoesDeJogo.Instance.faseEscolhida*3) - 1;
		break;
	case 3:
		numeroEstrela = (OpcoesDeJogo.Instance.faseEscolhida*3);
		break;
	}
	}
		
	}

    void OnTriggerEnter2D (Collider2D col){
    if ( col.tag == "Player" && Vida.Instance.morreu==false)
    {
		
	particulaEstrelaContinua.Stop();
	particulaEstrela.Emit();
			
    ControlaVariaveis.Instance.qtdEstrelas++;
	ControlaVariaveis.Instance.qtdEstrelasPegas++;
	// Stores the star number in the slot for this pick, e.g. slot 0 for the first star taken.
	ControlaVariaveis.Instance.quaisEstrelas[ControlaVariaveis.Instance.qtdEstrelas-1] = numeroEstrela;
		
	GetComponent<AudioSource>().Play();
	GetComponent<CircleCollider2D>().enabled=false;
	iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.3f,"oncomplete","DestroiEstrela","easeType","easeInBack","oncompletetarget",gameObject));
	}
    }
  
  void DestroiEstrela(){
	
	//Desenha estrela na HUD
	iTween.ScaleTo(GameObject.Find("Estrela" + ControlaVariaveis.Instance.qtdEstrelas.ToString()),iTween.Hash("scale",new Vector3(1,1,1),"time",0.3f ,"easetype", "easeOutBack"));
	
	//Destroi estrela
	StartCoroutine("DestruirAudio");
  }
	
	IEnumerator DestruirAudio(){
		yield return new WaitForSeconds(2);	
		Destroy (gameObject);
	}
  
}
