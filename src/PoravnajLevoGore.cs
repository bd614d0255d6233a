/*
 * Places the object at 25% across and 80% up the camera view, 10 units in front of the camera.
 */
using UnityEngine;

public class PoravnajLevoGore : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.25f, 0.8f, 10f));
	}
}
