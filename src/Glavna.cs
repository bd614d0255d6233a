/*
 * Scales the background to the camera's aspect ratio when the screen is enabled, shows the banner
 * ad, and matches the music and sound on/off indicators to the "zvuk" and "sound" values in
 * PlayerPrefs. In both keys, 1 means on. MusicControl and SoundControl flip those stored values
 * and update the same indicators. The scene getters return the four assigned scene objects.
 */
using UnityEngine;

public class Glavna : MonoBehaviour {
	public GameObject parser, scena1, scena2, scena3, scena4, musicON, musicOFF, soundON, soundOFF, backMusic;
	private bool zvuk = true;
	private bool sound = true;

	void OnEnable ()
	{
		GameObject background = GameObject.Find("MainScena/Background");
		float camAspect = Camera.main.aspect;

		// The checks run in order, and later ones overwrite earlier ones. An aspect of 0.75 passes
		// the first and second tests and ends at 1.95. An aspect between 0.600 and 0.630 matches
		// no test and keeps the existing scale.
		if(camAspect > 0.630) // iPad
			background.transform.localScale = new Vector3(1.75f, 1.75f, 1);
		if(camAspect > 0.700) // iPad air
			background.transform.localScale = new Vector3(1.95f, 1.95f, 1);
		if(camAspect < 0.600) // iPhone 5s/6
			background.transform.localScale = new Vector3(1.55f, 1.55f, 1);
				
	}

	// Use this for initialization
	void Start () {

		AD_tools2.aktivan_deo_igre = "igra";
		AD_tools2.canShowBanner = true;
		AD_tools2.ShowBanner();

		// A missing key reads as 0, so music and sound start off until a toggle has stored 1.
		int muzika = PlayerPrefs.GetInt("zvuk");		
		int soundVal = PlayerPrefs.GetInt("sound");

		if (muzika == 1)
		{
			musicON.SetActive(true);
			musicOFF.SetActive(false);
			backMusic.SetActive(true);
			backMusic.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			musicOFF.SetActive(true);
			musicON.SetActive(false);
			backMusic.SetActive(false);
		}

		if (soundVal == 1)
		{
			soundON.SetActive(true);
			soundOFF.SetActive(false);
		}
		else
		{
			soundON.SetActive(false);
			soundOFF.SetActive(true);
		}
	}

	void Update()
	{
	}

	/// <summary>
	/// Casts a ray from the camera through the screen point, up to 30 units. It returns the name of
	/// the object hit, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	public GameObject GetScena1()
	{
		return scena1;
	}

	public GameObject GetScena2()
	{
		return scena2;
	}

	public GameObject GetScena3()
	{
		return scena3;
	}

	public GameObject GetScena4()
	{
		return scena4;
	}

	public void MusicControl()
	{
		// Music
		int i;
		
		if (PlayerPrefs.HasKey("zvuk"))
			i = PlayerPrefs.GetInt("zvuk");
		else
			i = 0;

		// This works as a toggle. A stored 0 or a missing key turns music on and stores 1. Any
		// other stored value turns it off and stores 0.
		if (i == 0)
			zvuk = true;
		else
			zvuk = false;

		
		Debug.Log("#zvukTmp" +i);
		if (zvuk)
		{
			musicON.SetActive(true);
			musicOFF.SetActive(false);
			backMusic.SetActive(true);
			i = 1;
		}
		else
		{
			musicOFF.SetActive(true);
			musicON.SetActive(false);
			backMusic.SetActive(false);
			i = 0;
		}
		PlayerPrefs.SetInt("zvuk", i);
		
	}

	public void SoundControl()
	{
		//sound
		int i;
		if (PlayerPrefs.HasKey("sound"))
			i = PlayerPrefs.GetInt("sound");
		else
			i = 0;

		// Uses the same toggle rule as MusicControl on the "sound" key. Only the indicators change
		// here; no audio source is touched.
		if (i == 0)
			sound = true;
		else
			sound = false;

		
		Debug.Log("#soundTmp" +i);
		if (sound)
		{
			soundON.SetActive(true);
			soundOFF.SetActive(false);
			i = 1;
		}
		else
		{
			soundON.SetActive(false);
			soundOFF.SetActive(true);
			i = 0;
		}
		PlayerPrefs.SetInt("sound", i);
		
	}


}
