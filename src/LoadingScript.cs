/*
 * Shows a loading screen for two seconds, then loads the next scene. OnEnable hides the ad banner
 * and scales the loading graphic to the screen aspect. Start picks ScenaPlay when
 * GlavnaBiranje.loadingScene asks for it, otherwise ScenaMain. Update fades the caption color the
 * same way the photo loader does.
 */
using System.Collections;
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	public static string NextLevel = string.Empty;
	public GameObject textLoading;
	
	private float t;
	private float reverseT;

	void OnEnable()
	{
		AD_tools2.HideBanner();
		AD_tools2.canShowBanner = false;
		
		GameObject loading = GameObject.Find("Background/LOADING");
		
		float pom = Camera.main.aspect;
		
		// Later checks win: aspect 0.75 ends at 1.95, and aspects from 0.6 to 0.63 keep their
		// scale.
		if(pom > 0.63){
			loading.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
		}
		if(pom > 0.7){
			loading.transform.localScale = new Vector3(1.95f, 1.95f, 1f);
		}
		if(pom < 0.600){
			loading.transform.localScale = new Vector3(1.47f, 1.47f, 1f);
		}
	}

	void Start () {
		if (GlavnaBiranje.loadingScene == "ScenaPlay")
		{
			NextLevel = "ScenaPlay";
			GlavnaBiranje.loadingScene = "ScenaMain";
		}
		else{
			NextLevel = "ScenaMain";
		}
		
		StartCoroutine(LoadScene());
	}
	
	void Update () {
		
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
	
	IEnumerator LoadScene()
    {
		yield return new WaitForSeconds(2);
			
		Debug.Log("go to " + NextLevel);
		
		Application.LoadLevel(NextLevel);
		
	}
	
}
