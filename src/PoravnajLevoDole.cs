/*
 * Places the object at 25% across and 20% up the camera view, 10 units in front of the camera.
 */
using UnityEngine;

public class PoravnajLevoDole : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.25f, 0.2f, 10f));
	}
}
