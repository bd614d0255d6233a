/*
 * Plays interface sounds and cycles spoken lines for four characters, each only when the
 * PlayerPrefs key "sound" equals 1; GetInt returns 0 for a missing key, so sound stays off until
 * it is set. The character methods find their speaker by scene path and step one shared index
 * through that character's clip array.
 */
using UnityEngine;

public class Voice : MonoBehaviour {
   public AudioClip[] dinahVoices;
    public AudioClip[] ariaVoices;
    public AudioClip[] philipVoices;
    public AudioClip[] character4Voices;
   public AudioClip introduceDinah;
	public AudioClip introduceAria;
	public AudioClip introducePhilip;
    public AudioSource kamera;
    public AudioSource klik;	
    public AudioSource loading;
    public AudioSource klikPostavljanjeOdece;
    public AudioSource klikSwipe;

	 /// <summary>
	 /// One counter shared by all four characters; each call wraps it to 0 when it reaches the
	 /// current array's length, e.g. after Aria reaches index 4, a Dinah call with 3 clips starts
	 /// again at 0.
	 /// </summary>
	 private int redBrojGlasa;

    /// <summary>
    /// Each sound method plays the AudioSource on the referenced object's GameObject.
    /// </summary>
    public void PlaySwipe(){
        int sound = PlayerPrefs.GetInt("sound");
        if (sound == 1)
           
            klikSwipe.audio.Play();
    }
	
	 public void PlayPostaviOdecu(){
        int sound = PlayerPrefs.GetInt("sound");
        if (sound == 1)
            klikPostavljanjeOdece.audio.Play();
    }




	
	public void PlaySoundLoading(){
		int sound = PlayerPrefs.GetInt("sound");
		if(sound==1)
		loading.audio.Play();
	}
	public void UgasiSoundLoading(){
		int sound = PlayerPrefs.GetInt("sound");
		if(sound==1)
		loading.audio.Stop();
	}
	
	public void PlaySoundKlik(){
        int sound = PlayerPrefs.GetInt("sound");
        if (sound == 1)
            klik.audio.Play();
    }
	
	public void PlaySoundKamera(){
        int sound = PlayerPrefs.GetInt("sound");
        if (sound == 1)
            kamera.audio.Play();
    }
    
    public void DinahPrica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        // The clip is set and the index advanced even when sound is off, so muted calls still move
        // through the lines.
        GameObject dina = GameObject.Find("Scena1/Character1");
        if (redBrojGlasa >= dinahVoices.Length)
            redBrojGlasa = 0;
        dina.audio.clip = dinahVoices[redBrojGlasa];
        redBrojGlasa++;
        if(sound==1)
        dina.audio.Play();
    }
    
    public void AriaPrica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        GameObject aria = GameObject.Find("Scena2/Character2");
        if (redBrojGlasa >= ariaVoices.Length)
            redBrojGlasa = 0;
        aria.audio.clip = ariaVoices[redBrojGlasa];
        redBrojGlasa++;
        if (sound == 1)
            aria.audio.Play();
    }
    
    public void PhilipPrica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        GameObject philip = GameObject.Find("Scena3/Character3");
        if (redBrojGlasa >= philipVoices.Length)
            redBrojGlasa = 0;
        philip.audio.clip = philipVoices[redBrojGlasa];
        redBrojGlasa++;
        if (sound == 1)
            philip.audio.Play();
    }
    
    public void Character4Prica()
    {
        int sound = PlayerPrefs.GetInt("sound");
        GameObject character4 = GameObject.Find("Scena4/Character4");
        if (redBrojGlasa >= character4Voices.Length)
            redBrojGlasa = 0;
        character4.audio.clip = character4Voices[redBrojGlasa];
        redBrojGlasa++;
        if (sound == 1)
            character4.audio.Play();
    }
}
