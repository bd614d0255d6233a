/*
 * Animates a wing sprite by cycling frames loaded from a Resources folder that depends on the
 * selected character. The cycle restarts whenever the path is changed.
 */
using UnityEngine;
using System.Collections;

public class KrilaAnimScipta : MonoBehaviour {
	string pathTo=string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		// The path comes from ButtonManager.redBrojLika only on the first enable. Later enables
		// reuse the last path, including one set through ChangeWings.
		if(pathTo == string.Empty)
		{
			if(ButtonManager.redBrojLika == 0)
			{
				pathTo = "Odeca/Dinah/Cipele/1";
			}
			else if(ButtonManager.redBrojLika == 1)
			{
				pathTo = "Odeca/Aria/Cipele/1";
			}
			else if(ButtonManager.redBrojLika == 2)
			{
				pathTo = "Odeca/Philip/Cipele/1";
			}
			else if(ButtonManager.redBrojLika == 3)
			{
				pathTo = "Odeca/Character4/Cipele/1";
			}
		}

		ChangeWings(pathTo);
	}

	public void ChangeWings(string path)
	{
		pathTo = path;
		// Stopping by name before starting keeps a single animation loop running.
		StopCoroutine("WingAnimation");
		StartCoroutine("WingAnimation");
	}

	IEnumerator WingAnimation()
	{
		// The path needs at least three sprites. Frames play 0, 1, 2, 1 at 0.1 s each, a 0.4 s
		// back-and-forth cycle.
		Sprite[] wings = Resources.LoadAll<Sprite>(pathTo);
		yield return new WaitForSeconds(0.1f);
		
		while(gameObject.activeSelf)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = wings[0];
			yield return new WaitForSeconds(0.1f);
			gameObject.GetComponent<SpriteRenderer>().sprite = wings[1];
			yield return new WaitForSeconds(0.1f);
			gameObject.GetComponent<SpriteRenderer>().sprite = wings[2];
			yield return new WaitForSeconds(0.1f);
			gameObject.GetComponent<SpriteRenderer>().sprite = wings[1];
			yield return new WaitForSeconds(0.1f);
		}
	}
}
