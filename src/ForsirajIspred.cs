/*
 * Forces the assigned object's renderer onto the "text" sorting layer when it starts.
 */
using UnityEngine;

public class ForsirajIspred : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		obj.renderer.sortingLayerName = "text";
	}
	
}
