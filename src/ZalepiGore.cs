/*
 * Moves the object's y to the world y of the screen's top edge minus 1.5 world units, keeping its
 * x and z.
 */
using UnityEngine;

public class ZalepiGore : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.position = new Vector3( transform.position.x , Camera.main.ScreenToWorldPoint(new Vector3 (0 ,Screen.height,0)).y -1.5f , transform.position.z);		
	}
}
