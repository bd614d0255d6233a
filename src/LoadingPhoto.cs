/*
 * Fades the caption's color once from the dark tone to the light one and back, each leg taking
 * about 1.2 seconds, then holds the dark tone.
 */
using UnityEngine;

public class LoadingPhoto : MonoBehaviour
{
	public GameObject textLoading;
	
	private float t;
	private float reverseT;
	
	private void Start(){

	}

	private void Update () {

		TextMesh txt = textLoading.GetComponent<TextMesh>();
		Color wit = new Color(0.9f, 0.6f, 0.3f);
		Color black = new Color(0.26f, 0.15f, 0.11f);

		txt.color = Color.Lerp(black, wit, t);
	
		if (t < 1.0f)
		{
			t += Time.deltaTime / 1.2f;
		}

		if (t >= 1.0f)
		{
			txt.color = Color.Lerp(wit, black, reverseT);
			if (reverseT < 1.0f)
			{
				reverseT += Time.deltaTime / 1.2f;
			}
		}
	}
}
