using UnityEngine;

public class GiraObjetos : MonoBehaviour {

	public float velocidade = 90;

	void Update () {
		transform.localRotation = Quaternion.Euler(0, 0, transform.localRotation.eulerAngles.z + velocidade * Time.deltaTime);
	}
}
