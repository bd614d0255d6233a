/*
 * Runs the settings dialog. On start it reflects the stored music and sound preferences in the
 * on/off indicators, the menu music and the volume of eight voice sources. It also places the
 * volume handle from the global listener volume. The toggles flip the stored value, update the
 * same objects, play a click and notify buttonKomunikacija.
 */
using UnityEngine;

public class SettingMenu : MonoBehaviour {

	private bool sliderPoceo = false, zvuk = true, sound = true;
	private string rez = string.Empty;
	private Vector3 pocetakMis, pocetnaSlider;

	public GameObject buttonKomunikacija, settingDialog, musicON, musicOFF, soundON, soundOFF, homeSound;
	public Transform slider;
	
	public AudioSource prica11, prica12, prica21, prica22, prica31, prica32, prica41, prica42;

	public Sound voice;
	
	// Use this for initialization
	void Start () {
        

		// This local zvuk hides the bool field of the same name. A missing key reads 0, so both
		// settings start off until stored as 1.
		int zvuk = PlayerPrefs.GetInt("zvuk");		
		int soundVal = PlayerPrefs.GetInt("sound");	

		Debug.Log("sound" + soundVal);
		Debug.Log("zvuk" + zvuk);
		if (zvuk == 1)
		{
			musicON.SetActive(true);
			musicOFF.SetActive(false);

			homeSound.SetActive(true);
			homeSound.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			musicOFF.SetActive(true);
			musicON.SetActive(false);

			homeSound.SetActive(false);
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

			prica11.volume = 0.0f;
			prica12.volume = 0.0f;
			prica21.volume = 0.0f;
			prica22.volume = 0.0f;
			prica31.volume = 0.0f;
			prica32.volume = 0.0f;
			prica41.volume = 0.0f;
			prica42.volume = 0.0f;
		}


		Debug.Log("Volume: " + AudioListener.volume);
				// The handle's x is the volume plus 1.8, so volume 0 to 1 maps to x 1.8 to 2.8.
				slider.position = new Vector3(AudioListener.volume + 1.8f, slider.position.y, slider.position.z);
	}



	// Update is called once per frame
	void Update () {
	}
	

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

	private void AnimateButton(GameObject btn)
	{
		// Only objects whose name contains "btn" play the press animation, at normal speed.
		if(btn.name.Contains("btn"))
		{		
			btn.animation["DugmeAnim"].speed = 1;
			btn.animation.Play("DugmeAnim");
		}
	}

	public void CloseDialog()
	{
		voice.PlayClickSound();
		// Closing just deactivates this dialog object; nothing is saved here.
		gameObject.SetActive(false);
	}

    // Menja jacinu zvuka.
	public void ChangeVolume(UnityEngine.UI.Slider slider)
	{
		// Sets the global listener volume, so every audio source is affected.
		AudioListener.volume = slider.value;
		Debug.Log("Volume:" + AudioListener.volume);
	}

	public void MusicControl()
	{
		voice.PlayClickSound();


		// Music
		int i;
		
		if (PlayerPrefs.HasKey("zvuk"))
			i = PlayerPrefs.GetInt("zvuk");
		else
			i = 0;

		// A stored 0 or a missing key turns music on and stores 1. Any other value turns it off
		// and stores 0.
		if (i == 0)
			zvuk = true;
		else
			zvuk = false;

		
		Debug.Log("#zvukTmp" +i);
		if (zvuk)
		{
			musicON.SetActive(true);
			musicOFF.SetActive(false);

			homeSound.SetActive(true);
			homeSound.GetComponent<AudioSource>().enabled = true;
			i = 1;
		}
		else
		{
			musicOFF.SetActive(true);
			musicON.SetActive(false);

			homeSound.SetActive(false);

			i = 0;
		}
		// SendMessage runs before PlayerPrefs is written, so a ButtonClick handler that reads
		// "zvuk" still sees the previous value.
		buttonKomunikacija.SendMessage("ButtonClick", "settingmenu***dugmeMusic");

		PlayerPrefs.SetInt("zvuk", i);
		
	}

	public void SoundControl()
	{
		//sound

		voice.PlayClickSound();

		int i;
		if (PlayerPrefs.HasKey("sound"))
			i = PlayerPrefs.GetInt("sound");
		else
			i = 0;

		// Uses the same toggle rule on the "sound" key. Voices go to 0.9 when on and 0 when off.
		if (i == 0)
			sound = true;
		else
			sound = false;

		
		Debug.Log("#soundTmp" +i);
		if (sound)
		{
			soundON.SetActive(true);
			soundOFF.SetActive(false);
			
			prica11.volume = 0.9f;
			prica12.volume = 0.9f;
			prica21.volume = 0.9f;
			prica22.volume = 0.9f;
			prica31.volume = 0.9f;
			prica32.volume = 0.9f;
			prica41.volume = 0.9f;
			prica42.volume = 0.9f;
			
			i = 1;
		}
		else
		{
			soundON.SetActive(false);
			soundOFF.SetActive(true);
			
			prica11.volume = 0.0f;
			prica12.volume = 0.0f;
			prica21.volume = 0.0f;
			prica22.volume = 0.0f;
			prica31.volume = 0.0f;
			prica32.volume = 0.0f;
			prica41.volume = 0.0f;
			prica42.volume = 0.0f;
			
			i = 0;
		}
		// As with music, the receiver is notified before the new value is stored.
		buttonKomunikacija.SendMessage("ButtonClick", "settingmenu***dugmeSound");

		PlayerPrefs.SetInt("sound", i);
		
	}

}
