using UnityEngine;

[ExecuteInEditMode]
public class EditModeGridSnap : MonoBehaviour {

	public float grade = 0.5f;

	// Keeps the object on the level's grid.
	void Update () {
		Vector3 p = transform.position;
		transform.position = new Vector3(Mathf.Round(p.x / grade) * grade, Mathf.Round(p.y / grade) * grade, p.z);
	}
}
