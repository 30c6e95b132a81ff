// Stand-in for the game's ad service, which cannot be had here: it shows nothing and counts the
// requests.
using UnityEngine;

public class MostraAds : MonoBehaviour {

	public static MostraAds Instance;
	public int pedidos;

	void Awake () {
		Instance = this;
	}

	public void MostraAd () {
		pedidos++;
	}
}
