/*
 * Moves every assigned particle system onto the "text" sorting layer when the scene starts.
 */
using UnityEngine;

public class Efekti : MonoBehaviour {
	public ParticleSystem[] efekti;
	void Start () {
		foreach (ParticleSystem ef in efekti) {
			ef.renderer.sortingLayerName = "text";
		}
	}
}
