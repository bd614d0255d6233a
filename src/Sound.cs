/*
 * Plays music, click and character voice sounds only when the stored "sound" setting is 1.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    /// <summary>
    /// Start and PlayClickSound enable or disable these sources to match the setting; homeScena is
    /// only set in Start.
    /// </summary>
    public AudioSource homeScena, click;
    /// <summary>
    /// Stays 0, meaning sound off, until Start or PlayClickSound reads the key, so a missing key
    /// means sound off.
    /// </summary>
    private int sound;
    public AudioClip introduceDinah, introduceAria, introducePhilip, introduceCharacter4;
    public AudioSource chooseGame1;
    public AudioSource chooseGame2;
    public AudioSource chooseGame3;
    public AudioSource chooseGame4;

    /// <summary>
    /// Runs once per scene, so a later change to the setting reaches click only through
    /// PlayClickSound, and homeScena not at all.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey("sound"))
        {
            sound = PlayerPrefs.GetInt("sound");
        }

        if (sound == 1)
        {
            click.enabled = true;

            homeScena.enabled = true;
        }

        else
        {
            homeScena.enabled = false;
            click.enabled = false;
        }

    }

    void Update()
    {

    }

    /// <summary>
    /// Uses the cached sound value and plays the voice line for character index 0 to 3. Other
    /// indices play nothing.
    /// </summary>
    public void soundChooseGame()
    {
        if (sound == 1)
        {
            if (ButtonManager.redBrojLika == 0)
            {
                chooseGame1.Play();
            }

            else if (ButtonManager.redBrojLika == 1)
            {
                chooseGame2.Play();
            }

            else if (ButtonManager.redBrojLika == 2)
            {
                chooseGame3.Play();
            }

            else if (ButtonManager.redBrojLika == 3)
            {
                chooseGame4.Play();
            }
        }
    }

    /// <summary>
    /// Assigns the clip even when sound is off, so the Stop methods below always act on the voice
    /// clip.
    /// </summary>
    public void PlayIntroduceDinah()
    {
        // Reads the setting directly each time; a missing key reads as 0, which keeps the button
        // silent.
        int soundVal = PlayerPrefs.GetInt("sound");
        string path = "Characters/Holder/ScrollRect/Holder/Button1";
        GameObject button = GameObject.Find(path);
        button.audio.clip = introduceDinah;
        if (soundVal == 1)
        {
            
            button.audio.Play();
            // The volume is raised only after playback starts. PlayIntroduceCharacter4 leaves the
            // volume unchanged.
            button.audio.volume = 1.2f;
        }
    }

    public void PlayIntroduceAria()
    {
        int soundVal = PlayerPrefs.GetInt("sound");
        string path = "Characters/Holder/ScrollRect/Holder/Button2";
        GameObject button = GameObject.Find(path);
        button.audio.clip = introduceAria;
        if (soundVal == 1)
        {
            
            button.audio.Play();
            button.audio.volume = 1.2f;
        }
    }

    public void PlayIntroducePhilip()
    {
        int soundVal = PlayerPrefs.GetInt("sound");
        string path = "Characters/Holder/ScrollRect/Holder/Button3";
        GameObject button = GameObject.Find(path);
        button.audio.clip = introducePhilip;
        if (soundVal == 1)
        {
            
            button.audio.Play();
            button.audio.volume = 1.2f;
        }
    }

    public void PlayIntroduceCharacter4()
    {
        int soundVal = PlayerPrefs.GetInt("sound");
        string path = "Characters/Holder/ScrollRect/Holder/Button4";
        GameObject button = GameObject.Find(path);
        button.audio.clip = introduceCharacter4;
        if (soundVal == 1)
        {
            
            button.audio.Play();
        }
    }

    /// <summary>
    /// Stops whatever source is on the button found at that path, whether or not sound is on. The
    /// other Stop methods do the same for buttons 2 to 4.
    /// </summary>
    public void StopIntroduceCharacter1()
    {
        string path = "Characters/Holder/ScrollRect/Holder/Button1";
        GameObject button = GameObject.Find(path);
        button.audio.Stop();
    }

    public void StopIntroduceCharacter2()
    {
        string path = "Characters/Holder/ScrollRect/Holder/Button2";
        GameObject button = GameObject.Find(path);
        button.audio.Stop();
    }
    public void StopIntroduceCharacter3()
    {
        string path = "Characters/Holder/ScrollRect/Holder/Button3";
        GameObject button = GameObject.Find(path);
        button.audio.Stop();
    }

    public void StopIntroduceCharacter4()
    {
        string path = "Characters/Holder/ScrollRect/Holder/Button4";
        GameObject button = GameObject.Find(path);
        button.audio.Stop();
    }

    /// <summary>
    /// Re-reads the setting each time, so a toggle made after Start applies to clicks at once;
    /// click is disabled when sound is off.
    /// </summary>
    public void PlayClickSound()
    {
        if (PlayerPrefs.HasKey("sound"))
        {
            sound = PlayerPrefs.GetInt("sound");
        }

        if (sound == 1)
        {
            click.enabled = true;
        }
        else
        {
            click.enabled = false;
        }

        if (sound == 1)
        {
            click.Play();
        }

    }
}
