/*
 * Places the object at 75% across and 20% up the camera view, 10 units in front of the camera.
 */
using UnityEngine;

public class PoravnajDesnoDole : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.75f, 0.2f, 10f));
	}
}
