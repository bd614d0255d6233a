/*
 * Forces the assigned object's renderer onto the "dugmici" sorting layer when it starts.
 */
using UnityEngine;

public class ForsirajIspred_2 : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		obj.renderer.sortingLayerName = "dugmici";
	}
	
}
