/*
 * Runs the main-menu scene. On load it reads the saved unlock, music and voice settings from
 * PlayerPrefs and shows them through the on/off toggle objects and audio volumes. LateUpdate then
 * scrolls the character bar from 1 down to 0, re-enables the heads' audio and animators, and
 * starts the first introduction. Update closes dialogs on Escape, eases the bar to the nearest of
 * four stops after a release, and routes clicks by matching raycast collider names. OnSliderChange
 * plays an introduction once per entry into each character's band, and the button handlers set
 * static ButtonManager fields before LoadLeavel loads the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GlavnaBiranje : MonoBehaviour
{

    /// <summary>
    /// Pointer positions used on release: mouseUp is stored there and the horizontal gap to
    /// mouseDown goes into distance.
    /// </summary>
    private Vector3 mouseDown = Vector3.zero;
    private Vector3 mouseUp = Vector3.zero;

    public Transform swapCollider;

    /// <summary>
    /// Every dialog here is checked by the Escape chain in Update and by the per-button guards in
    /// the click switch.
    /// </summary>
    public GameObject moreGamesDialog,
        quitDialog,
        chooseGameModeDialog,
        settingsDialog,
        shopDialog;

    /// <summary>
    /// Plays the click sound and the start and stop of each character's introduction clip.
    /// </summary>
    public Sound soundHome;
    public GameObject allButtons;
    /// <summary>
    /// Receives "ButtonClick" messages whose argument is a label joined with "***", one per handled
    /// button.
    /// </summary>
    public DugmiciKomunikacija buttonsFlurry;
    public GameObject aboutDialog, homeSound, komunikacija;
    /// <summary>
    /// Static, so the values outlive this object. Awake sets them from PlayerPrefs, Kupljen1,
    /// Kupljen2 and OtkljucajSve set them, and ZakljucajSve clears them.
    /// </summary>
    public static bool unlocked2, unlocked3;
    public GameObject katanac2, katanac3, unlockAllDugme;
    /// <summary>
    /// Voice sources whose volume Awake sets from the saved "sound" value: 0.9 when on, 0 when off.
    /// </summary>
    public AudioSource prica1, prica2, prica3, prica4;
    /// <summary>
    /// Static, so the value written by LoadLeavel is still readable after the scene changes.
    /// </summary>
    public static string loadingScene;
    public Image chooseIcon;

    public GameObject characters;

    private string rez = string.Empty;
    /// <summary>
    /// Number of characters. It sizes the image array in OnSliderChange, whose loops also index
    /// kruzici, so kruzici needs at least this many entries. PostaviPoziciju divides the circle by
    /// it.
    /// </summary>
    private int brojLikova = 4;
    /// <summary>
    /// Radius used by PostaviPoziciju.
    /// </summary>
    private int udaljenostOdCentra = 4;

    public static string linkRateUs = "market://details?id=com.example.dressupgame";
    public static string linkMoreGames = "market://search?q=pub:Example%20Studio";
    public static string linkSite = "http://studio.example/";
    public static string linkFB = "https://www.facebook.com/ExampleStudio";
    /// <summary>
    /// One highlight object per character, in the same order as Image1 to Image4. Only the current
    /// character's entry is left active.
    /// </summary>
    public GameObject[] kruzici;

    /// <summary>
    /// isButtonsDown is 0 or 1 and records whether DugmiciLevoAnimacija last sent "dole" (1) or
    /// "gore" (0).
    /// </summary>
    int clickUlevo = 0, clickUdesno = 0, isButtonsDown = 0;
    float distance;
    /// <summary>
    /// zvuk mirrors the saved music flag, which drives homeSound. sound mirrors the saved voice
    /// flag, which drives the prica volumes. 1 means on for both.
    /// </summary>
    int zvuk, sound;
    /// <summary>
    /// Only Aria starts armed. LateUpdate starts Dinah's introduction directly when the opening
    /// scroll lands on 0, so the neighbouring band is the only one that can fire next.
    /// </summary>
    bool canIntroduceDinah = false, canIntroducePhilip = false, canIntroduceCharacter4 = false, canIntroduceAria = true;
    private int index;
    /// <summary>
    /// True from a pointer release until the bar reaches a stop. While it is true, Update keeps
    /// easing the scrollbar.
    /// </summary>
    private bool mouseUpCharacter = false;
    float oldValue = 0;

    /// <summary>
    /// Each enable marks levels 2–4 unlocked through OtkljucajSve, then scales the background to
    /// the camera aspect (width divided by height).
    /// </summary>
    void OnEnable()
    {
        OtkljucajSve();
        GameObject background = GameObject.Find("Background");
        float aspect = Camera.main.aspect;

        // The checks run in order and a later match overwrites an earlier one. Aspect 0.75 passes
        // the first two tests and ends at 1.95. Aspect 0.65 gets 1.75 and 0.5 gets 1.47. Values
        // from 0.6 to 0.63 match none and keep the existing scale.
        if (aspect > 0.63)
            background.transform.localScale = new Vector3(1.75f, 1.75f, 1);
        if (aspect > 0.7)
            background.transform.localScale = new Vector3(1.95f, 1.95f, 1);
        if (aspect < 0.6)
            background.transform.localScale = new Vector3(1.47f, 1.47f, 1);
    }

    void Awake()
    {
        // A level counts as unlocked only when its key holds exactly the marker string that
        // Kupljen1, Kupljen2 and OtkljucajSve write. The empty string written by ZakljucajSve
        // reads as locked.
        if (PlayerPrefs.HasKey("Otkljucan2"))
        {
            if (PlayerPrefs.GetString("Otkljucan2") == "aaaaa")
            {
                unlocked2 = true;
            }
        }
        if (PlayerPrefs.HasKey("Otkljucan3"))
        {
            if (PlayerPrefs.GetString("Otkljucan3") == "aaaaa")
            {
                unlocked3 = true;
            }
        }
        if (unlocked2 && unlocked3)
        {
        }
        // On first run this stores 1, so the HasKey test below always succeeds and voice defaults
        // to on.
        if (!PlayerPrefs.HasKey("sound"))
        {

            PlayerPrefs.SetInt("sound", 1);

        }
        if (PlayerPrefs.HasKey("sound"))
        {

            sound = PlayerPrefs.GetInt("sound");

        }

        // Any value other than 1 counts as off. The voice sources stay enabled but are muted by
        // setting their volume to 0.
        if (sound == 1)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            prica1.volume = 0.9f;
            prica2.volume = 0.9f;
            prica3.volume = 0.9f;
            prica4.volume = 0.9f;

        }
        else
        {

            soundON.SetActive(false);
            soundOFF.SetActive(true);
            prica1.volume = 0f;
            prica2.volume = 0f;
            prica3.volume = 0f;
            prica4.volume = 0f;


        }
        // Music follows the same default-to-1 pattern. Off deactivates the homeSound object
        // completely instead of lowering its volume.
        if (!PlayerPrefs.HasKey("zvuk"))
        {

            PlayerPrefs.SetInt("zvuk", 1);
        }
        if (PlayerPrefs.HasKey("zvuk"))
        {

            zvuk = PlayerPrefs.GetInt("zvuk");

        }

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

    }

    // Use this for initialization
    void Start()
    {
        // Marks the active part as the main menu and shows the banner, then reapplies the music
        // state read into zvuk during Awake.
        AD_tools2.aktivan_deo_igre = "mainmenu";
        AD_tools2.canShowBanner = true;
        AD_tools2.ShowBanner();

        if (zvuk == 1)
        {

            homeSound.SetActive(true);
            homeSound.GetComponent<AudioSource>().enabled = true;
        }
        else
        {

            homeSound.SetActive(false);
        }
        // startingSlider arms the opening scroll in LateUpdate. showAdds allows IntroduceDinah to
        // check for the rate prompt a single time.
        startingSlider = true;
        showAdds = true;
        // Counts entries into this scene. Entries 1 and 2 store 1 and 2. Entry 3 stores 3, which
        // IntroduceDinah matches to show rateDialog before it raises the count to 4.
        PlayerPrefs.SetInt("brUlaza", PlayerPrefs.GetInt("brUlaza") + 1);
    }
    /// <summary>
    /// While startingSlider is true, every frame disables the character heads' audio sources and
    /// animators, so nothing plays during the scroll, and moves the bar one step from 1 toward 0.
    /// </summary>
    void LateUpdate()
    {
        if (startingSlider)
        {
            string sliderPath = "Characters/Holder/ScrollRect/Scrollbar";
            string characterPath = "Characters/Holder/ScrollRect/Holder";
            Scrollbar bar = GameObject.Find(sliderPath).GetComponent<Scrollbar>();
            AudioSource[] audiosHead = GameObject.Find(characterPath).GetComponentsInChildren<AudioSource>();
            Animator[] hairs = GameObject.Find(characterPath).GetComponentsInChildren<Animator>();
            foreach (Animator hair in hairs)
            {
                hair.enabled = false;
            }
            foreach (AudioSource sound in audiosHead)
            {
                sound.enabled = false;
            }
            bar.numberOfSteps = 1;
            // bar.value is 1 − time, because Lerp clamps time to 0–1. time grows by deltaTime/1.5,
            // so the trip takes about 1.5 s; at time 0.5 the bar sits at 0.5. Clamping makes the
            // value exactly 0 once time reaches 1, which the equality check below relies on.
            bar.value = Mathf.Lerp(1, 0, time);
            if (time < 1)
                time = time + Time.deltaTime / 1.5f;
            // After the bar reaches 0, startingSlider is false, so this block stops and
            // OnSliderChange begins reacting. Audio and animators come back, circle 0 lights up
            // and Dinah is introduced.
            if (bar.value == 0)
            {
                startingSlider = false;
                bar.numberOfSteps = 1;
                foreach (AudioSource sound in audiosHead)
                {
                    sound.enabled = true;
                }
                foreach (Animator hair in hairs)
                {
                    hair.enabled = true;
                }
                kruzici[0].SetActive(true);
                StartCoroutine(IntroduceDinah());
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes only the first open dialog in this order. Only when none is open does it
        // show quitDialog and disable the characters' GraphicRaycaster. Closing quitDialog
        // re-enables it at once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitDialog.activeSelf)
            {
                quitDialog.SetActive(false);
                charactersCollider.enabled = true;
            }
            else if (chooseGameModeDialog.activeSelf)
                chooseGameModeDialog.SetActive(false);
            else if (settingsDialog.activeSelf)
            {
                settingsDialog.SetActive(false);
            }
            else if (moreGamesDialog.activeSelf)
            {
                // Closing this dialog puts the camera back at x 0 with orthographic size 14 and
                // shows the characters again.
                Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                Camera.main.orthographicSize = 14;
                moreGamesDialog.SetActive(false);
                characters.SetActive(true);
            }
            else if (aboutDialog.activeSelf)
            {
                aboutDialog.SetActive(false);
                // Restores the banner and brings the character clicks back after
                // TurnOnCharColliders' 0.5 s delay.
                AD_tools2.canShowBanner = true;
                AD_tools2.ShowBanner();
                StartCoroutine(TurnOnCharColliders(true));
            }
            else if (shopDialog.activeSelf)
            {
                shopDialog.SetActive(false);
            }
            else if (rateDialog.activeSelf)
            {
                rateDialog.SetActive(false);
                StartCoroutine(TurnOnCharColliders(true));
            }
            else
            {
                quitDialog.SetActive(true);
                charactersCollider.enabled = false;
            }
        }
        // Eases the bar toward the nearest of the stops 0, 0.33, 0.66 and 1. The band edges sit at
        // 0.16, 0.48 and 0.83.
        if (mouseUpCharacter)
        {
            string sliderPath = "Characters/Holder/ScrollRect/Scrollbar";
            try
            {
                Scrollbar bar = GameObject.Find(sliderPath).GetComponent<Scrollbar>();

                float currentBarValue = bar.value;

                if (currentBarValue > 0.16f && currentBarValue < 0.48f)
                {
                    // The Lerp factor is Time.time/100, so it grows with time since startup. At
                    // Time.time 20, a value of 0.4 moves to 0.4 + (0.33 − 0.4) × 0.2 = 0.386.
                    // After 100 s it jumps straight to the stop.
                    bar.value = Mathf.Lerp(currentBarValue, 0.33f, Time.time / 100);
                }
                else if (currentBarValue <= 0.16f)
                {
                    bar.value = Mathf.Lerp(currentBarValue, 0, Time.time / 100);
                }
                else if (currentBarValue >= 0.48f && currentBarValue < 0.83f)
                {
                    bar.value = Mathf.Lerp(currentBarValue, 0.66f, Time.time / 100);
                }
                else if (currentBarValue >= 0.83f)
                {
                    bar.value = Mathf.Lerp(currentBarValue, 1, Time.time / 100);
                }

                // Each snap window lies inside its own band. Once the value enters one, it is set
                // exactly to the stop and easing ends.
                if (bar.value < 0.02f)
                {
                    mouseUpCharacter = false;
                    bar.value = 0;
                }
                else if (0.31f < bar.value && bar.value < 0.35f)
                {
                    mouseUpCharacter = false;
                    bar.value = 0.33f;
                }
                else if (0.64f < bar.value && bar.value < 0.68f)
                {
                    mouseUpCharacter = false;
                    bar.value = 0.66f;
                }
                else if (bar.value > 0.95f)
                {
                    mouseUpCharacter = false;
                    bar.value = 1;
                }

            }
            catch
            {
                // If the scrollbar lookup throws, easing stops and the rest of Update is skipped
                // for this frame, including the click handling.
                mouseUpCharacter = false;
                return;
            }


        }
        if (Input.GetMouseButtonDown(0))
        {
            // A new press cancels easing, so the code no longer fights the user's drag.
            mouseUpCharacter = false;
        }
        if (Input.GetMouseButtonUp(0))
        {
            mouseUpCharacter = true;
            mouseUp = Input.mousePosition;
            distance = Mathf.Abs(mouseDown.x - mouseUp.x);

            // Holds the name of the object under the pointer, or an empty string.
            rez = RaycastFunct(Input.mousePosition);

            string rezTmp = RaycastFunct(Input.mousePosition);

            if (rez != string.Empty &&
                rez != "Zatamni" &&
                rez != "Slider")
            {

            }

            if (rez == "Zatamni")
            {
                Debug.Log("Zatamni");
            }

            // A tap on ZatamniGameMode closes the game-mode dialog only while it is open.
            if (rez == "ZatamniGameMode" && chooseGameModeDialog.activeSelf)
            {
                chooseGameModeDialog.SetActive(false);
            }

            // For any non-empty name other than "Zatamni", every collider along the ray is
            // checked. The switch runs for each hit whose name equals the first-hit name, and each
            // case applies its own dialog guard.
            if (rez != string.Empty && rez != "Zatamni" && rez == rezTmp)
            {
                Ray pokNaKolajder;
                pokNaKolajder = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] hits = Physics.RaycastAll(pokNaKolajder);
                if (hits != null)
                {
                    foreach (RaycastHit hit in hits)
                    {
                        if (hit.collider.gameObject.name == rezTmp)
                        {
                            switch (hit.collider.gameObject.name)
                            {
                                case "btnSettings":
                                    // Ignored while any of the five dialogs is open. Otherwise it
                                    // raises or lowers the right-hand column through
                                    // DugmiciLevoAnimacija.
                                    if (!chooseGameModeDialog.activeSelf &&
                                        !settingsDialog.activeSelf &&
                                        !quitDialog.activeSelf &&
                                        !shopDialog.activeSelf &&
                                        !rateDialog.activeSelf)
                                    {
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnSettings");

                                        soundHome.PlayClickSound();
                                        AnimateButton(GameObject.Find(rez));
                                        DugmiciLevoAnimacija();
                                    }
                                    break;
                                case "btnSoundSettings":

                                    // This guard does not include rateDialog, so the settings
                                    // dialog can open above the rate prompt.
                                    if (!chooseGameModeDialog.activeSelf &&
                                        !settingsDialog.activeSelf &&
                                        !quitDialog.activeSelf &&
                                        !shopDialog.activeSelf)
                                    {
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnSoundSettings");
                                        settingsDialog.SetActive(true);
                                        soundHome.PlayClickSound();
                                        AnimateButton(GameObject.Find(rez));

                                    }
                                    break;
                                // No guard here. It blocks character clicks, hides the banner and
                                // clears canShowBanner, which Escape or CloseDialogEvent for
                                // "AboutDialog" set back.
                                case "btnAbout":
                                    buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnAbout");
                                    soundHome.PlayClickSound();
                                    charactersCollider.enabled = false;
                                    AD_tools2.HideBanner();
                                    AD_tools2.canShowBanner = false;
                                    aboutDialog.SetActive(true);

                                    break;
                                case "btnShop":
                                    if (!chooseGameModeDialog.activeSelf &&
                                        !settingsDialog.activeSelf &&
                                        !quitDialog.activeSelf &&
                                        !shopDialog.activeSelf
                                        )
                                    {
                                        AnimateButton(GameObject.Find(rez));
                                        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnShop");
                                        soundHome.PlayClickSound();
                                        shopDialog.SetActive(true);
                                    }
                                    break;
                                case "btnCloseShop":

                                    // Puts the camera back at x 0 and switches it to orthographic
                                    // before the shop closes.
                                    Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); Camera.main.orthographic = true;
                                    shopDialog.SetActive(false);
                                    buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***btnCloseShop");
                                    break;
                                // The ON and OFF objects lead to the same toggle, because
                                // MusicControl inverts the saved value. Both animate the shared
                                // btnMusic object. Nothing happens while the about dialog is open.
                                case "btnMusicON":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnMusic"));
                                        soundHome.PlayClickSound();
                                        MusicControl();
                                    }
                                    break;
                                case "btnMusicOFF":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnMusic"));
                                        soundHome.PlayClickSound();
                                        MusicControl();
                                    }
                                    break;
                                // Same routing for voice. Both states toggle through SoundControl
                                // and animate btnSound.
                                case "btnSoundON":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnSound"));
                                        soundHome.PlayClickSound();
                                        SoundControl();
                                    }
                                    break;
                                case "btnSoundOFF":
                                    if (!aboutDialog.activeSelf)
                                    {
                                        AnimateButton(GameObject.Find("Canvas/Buttons/DugmiciDesno/btnSound"));
                                        soundHome.PlayClickSound();
                                        SoundControl();
                                    }
                                    break;

                            }
                        }
                    }
                }
            }

        }
    }

    //About Events
    public void btnSite()
    {
        // Opens linkSite, then reports the click as "about***linkSite" to buttonsFlurry.
        Application.OpenURL(linkSite);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkSite");
    }

    public void btnFacebook()
    {
        // Hands the page link to komunikacija in a "FaceLike" message instead of opening it here.
        komunikacija.SendMessage("FaceLike", linkFB);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkFacebook");
    }

    public void btnGooglePlay()
    {

        Application.OpenURL(linkMoreGames);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkGooglePlay");
    }

    /// <summary>
    /// With close set, it also hides rateDialog and restores character clicks after the 0.5 s
    /// delay.
    /// </summary>
    public void btnRateUs(bool close)
    {
        Debug.Log("Rate us");
        Application.OpenURL(linkRateUs);
        buttonsFlurry.SendMessage("ButtonClick", "about***linkGoogle+");
        if (close)
        {
            rateDialog.SetActive(false);
            StartCoroutine(TurnOnCharColliders(true));
        }
    }

    /// <summary>
    /// Unlocks level 2 in memory and in PlayerPrefs. unlockAllDugme appears when both flags are
    /// set, whichever of Kupljen1 or Kupljen2 finishes second.
    /// </summary>
    public void Kupljen1()
    {
        unlocked2 = true;
        PlayerPrefs.SetString("Otkljucan2", "aaaaa");
        if (unlocked2 && unlocked3)
        {
            unlockAllDugme.SetActive(true);
        }
    }

    public void Kupljen2()
    {
        unlocked3 = true;
        PlayerPrefs.SetString("Otkljucan3", "aaaaa");
        if (unlocked2 && unlocked3)
        {
            unlockAllDugme.SetActive(true);
        }
    }

    /// <summary>
    /// Writes only the PlayerPrefs key. This method has no static flag to set and does not touch
    /// unlockAllDugme.
    /// </summary>
    public void Kupljen3()
    {
        PlayerPrefs.SetString("Otkljucan4", "aaaaa");
    }

    /// <summary>
    /// Sets both flags and writes the unlock marker to all three keys, so the next Awake also reads
    /// them as unlocked. unlockAllDugme is left unchanged.
    /// </summary>
    public void OtkljucajSve()
    {
        unlocked2 = true;
        unlocked3 = true;

        PlayerPrefs.SetString("Otkljucan2", "aaaaa");
        PlayerPrefs.SetString("Otkljucan3", "aaaaa");
        PlayerPrefs.SetString("Otkljucan4", "aaaaa");
    }
    /// <summary>
    /// Clears both flags and writes empty strings, which Awake's comparison treats as locked. It
    /// still activates unlockAllDugme.
    /// </summary>
    public void ZakljucajSve()
    {
        unlocked2 = false;
        unlocked3 = false;
        PlayerPrefs.SetString("Otkljucan2", string.Empty);
        PlayerPrefs.SetString("Otkljucan3", string.Empty);
        PlayerPrefs.SetString("Otkljucan4", string.Empty);

        unlockAllDugme.SetActive(true);
    }

    /// <summary>
    /// Sets the static loadingScene to "ScenaPlay", waits one second, then loads the scene given by
    /// name. Every call in this class passes "Loading".
    /// </summary>
    IEnumerator LoadLeavel(string name)
    {
        loadingScene = "ScenaPlay";

        yield return new WaitForSeconds(1f);
        Application.LoadLevel(name);
    }

    /// <summary>
    /// Plays Dinah's introduction and, while the voice setting is on, waits out her clip. After the
    /// opening scroll it may then show the rate prompt.
    /// </summary>
    IEnumerator IntroduceDinah()
    {

        // Reads the saved value fresh on each run, so a change from SoundControl affects the next
        // introduction. A missing key counts as on.
        int mySound = PlayerPrefs.GetInt("sound", 1);

        soundHome.PlayIntroduceDinah();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button1";
        GameObject talk1 = GameObject.Find(audioPath);
        AudioSource audioSourceDinah = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk1)
        {
            if (mySound == 1)
            {
                // A 3.2 s clip gives a 2.7 s wait. With voice off there is no wait at all.
                yield return new WaitForSeconds((audioSourceDinah.clip.length - 0.5f));

            }
        }
        else
        {
            yield return null;
        }
        // time passes 1 only after LateUpdate has finished the opening scroll. showAdds is cleared
        // after the first check, so later runs started by OnSliderChange skip this block.
        if (time > 1)
        {
            yield return new WaitForSeconds(.2f);
            if (showAdds)
            {
                int brUlaza = PlayerPrefs.GetInt("brUlaza");
                // Matches only the exact value 3. Raising it to 4 ensures later entries never
                // match. The prompt blocks character clicks until it is closed.
                if (brUlaza == 3)
                {
                    brUlaza++;
                    PlayerPrefs.SetInt("brUlaza", brUlaza);
                    Debug.Log("RATE US");
                    charactersCollider.enabled = false;
                    rateDialog.SetActive(true);
                }
                showAdds = false;
            }
        }
    }

    /// <summary>
    /// Waits 0.5 s before setting the characters' GraphicRaycaster, so clicks return a moment after
    /// the dialog closes.
    /// </summary>
    IEnumerator TurnOnCharColliders(bool state)
    {
        yield return new WaitForSeconds(0.5f);
        charactersCollider.enabled = state;

    }

    /// <summary>
    /// Same pattern as IntroduceDinah for the second character, without the rate step. The second
    /// lookup yields at most one extra frame.
    /// </summary>
    IEnumerator IntroduceAria()
    {

        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroduceAria();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button2";
        GameObject talk2 = GameObject.Find(audioPath);
        AudioSource audioSourceAria = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk2)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds((audioSourceAria.clip.length - 0.5f));

            }
        }
        else
        {
            yield return null;
        }
        talk2 = GameObject.Find(audioPath);
        if (talk2)
        {
            if (mySound == 1)
            {

                yield return null;
            }
        }
        else
        {
            yield return null;
        }

    }

    /// <summary>
    /// Same pattern for the third character: play, wait the clip length minus 0.5 s while voice is
    /// on, then yield once more.
    /// </summary>
    IEnumerator IntroducePhilip()
    {

        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroducePhilip();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button3";
        GameObject talk3 = GameObject.Find(audioPath);
        AudioSource audioSourcePhilip = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk3)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds((audioSourcePhilip.clip.length - 0.5f));

            }
        }
        else
        {
            yield return null;
        }
        talk3 = GameObject.Find(audioPath);
        if (talk3)
        {

            if (mySound == 1)
            {

                yield return null;
            }
        }
        else
        {
            yield return null;
        }

    }

    /// <summary>
    /// Same pattern for the fourth character.
    /// </summary>
    IEnumerator IntroduceCharacter4()
    {

        int mySound = PlayerPrefs.GetInt("sound", 1);
        soundHome.PlayIntroduceCharacter4();
        string audioPath = "Characters/Holder/ScrollRect/Holder/Button4";
        GameObject talk4 = GameObject.Find(audioPath);
        AudioSource audioSourceCharacter4 = GameObject.Find(audioPath).GetComponent<AudioSource>();
        if (talk4)
        {
            if (mySound == 1)
            {
                yield return new WaitForSeconds((audioSourceCharacter4.clip.length - 0.5f));

            }
        }
        else
        {
            yield return null;
        }
        talk4 = GameObject.Find(audioPath);
        if (talk4)
        {
            if (mySound == 1)
            {
                yield return null;
            }
        }
        else
        {
            yield return null;
        }

    }

    /// <summary>
    /// Places index pos on a circle of radius udaljenostOdCentra in the XZ plane at height 1,
    /// stepping −2π/brojLikova each time. With 4 and 4: pos 0 gives (0,1,−4), pos 1 gives (−4,1,0)
    /// and pos 2 gives (0,1,4).
    /// </summary>
    Vector3 PostaviPoziciju(int pos)
    {
        float angle = -2f * Mathf.PI / brojLikova;
        float x = udaljenostOdCentra * Mathf.Sin(angle * pos);
        float z = udaljenostOdCentra * Mathf.Cos(angle * pos);
        return new Vector3(x, 1, -z);
    }

    /// <summary>
    /// Toggles the three right-column buttons between the "dole" and "gore" animator triggers.
    /// isButtonsDown records which trigger was sent last.
    /// </summary>
    void DugmiciLevoAnimacija()
    {
        string name_dugMusic = "Canvas/Buttons/DugmiciDesno/btnMusic";
        string name_dugSound = "Canvas/Buttons/DugmiciDesno/btnSound";
        string name_dugAbout = "Canvas/Buttons/DugmiciDesno/btnAbout";
        GameObject dugMusic = GameObject.Find(name_dugMusic);
        GameObject dugSound = GameObject.Find(name_dugSound);
        GameObject dugAbout = GameObject.Find(name_dugAbout);
        if (isButtonsDown == 0)
        {
            dugMusic.GetComponent<Animator>().SetTrigger("dole");
            dugSound.GetComponent<Animator>().SetTrigger("dole");
            dugAbout.GetComponent<Animator>().SetTrigger("dole");
            isButtonsDown = 1;
        }
        else
        {
            dugMusic.GetComponent<Animator>().SetTrigger("gore");
            dugSound.GetComponent<Animator>().SetTrigger("gore");
            dugAbout.GetComponent<Animator>().SetTrigger("gore");
            isButtonsDown = 0;
        }
    }

    /// <summary>
    /// Sends "gore" to the Buttons/DugmiciLevo buttons only when isButtonsDown is 1, then clears
    /// it, so the next DugmiciLevoAnimacija call sends "dole".
    /// </summary>
    void DugmiciLevoReset()
    {
        string name_dugSoundSettings = "Buttons/DugmiciLevo/btnSoundSettings";
        string name_dugLike = "Buttons/DugmiciLevo/btnLike";
        string name_dugAbout = "Buttons/DugmiciLevo/btnAbout";
        GameObject dugSoundSettings = GameObject.Find(name_dugSoundSettings);
        GameObject dugLike = GameObject.Find(name_dugLike);
        GameObject dugAbout = GameObject.Find(name_dugAbout);
        if (isButtonsDown == 1)
        {
            dugSoundSettings.GetComponent<Animator>().SetTrigger("gore");
            dugLike.GetComponent<Animator>().SetTrigger("gore");
            dugAbout.GetComponent<Animator>().SetTrigger("gore");
            isButtonsDown = 0;
        }
    }

    /// <summary>
    /// Plays the legacy "DugmeAnim" clip at normal speed, but only for objects whose name contains
    /// "btn". Any other object is left alone.
    /// </summary>
    void AnimateButton(GameObject btn)
    {
        if (btn.name.Contains("btn"))
        {
            btn.animation["DugmeAnim"].speed = 1;
            btn.animation.Play("DugmeAnim");
        }


    }

    /// <summary>
    /// Casts the camera ray through the screen point and returns the name of the closest collider
    /// within 30 units, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    public void QuitGame()
    {

        // Reports the quit, plays the click, unloads unused assets and then calls
        // Application.Quit, which has no effect in the editor.
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Quit");

        soundHome.PlayClickSound();
        Resources.UnloadUnusedAssets();
        Debug.Log("Izlazim iz igre");
        Application.Quit();
    }

    /// <summary>
    /// Shared close handler for dialogs. Only "AboutDialog" restores the banner. Every dialog
    /// brings the character clicks back after 0.5 s and is then deactivated.
    /// </summary>
    public void CloseDialogEvent(GameObject obj)
    {
        if (obj.name.Equals("AboutDialog"))
        {
            AD_tools2.canShowBanner = true;
            AD_tools2.ShowBanner();
        }
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranjeShop***Cancel");
        soundHome.PlayClickSound();

        StartCoroutine(TurnOnCharColliders(true));
        obj.SetActive(false);
    }

    public void btnMakeUpEvent()
    {
        soundHome.PlayClickSound();

        // isMakeUp is the mode passed through the static ButtonManager: 1 here, 0 for dress-up and
        // 2 for the photo session.
        ButtonManager.isMakeUp = 1;

        StartCoroutine(LoadLeavel("Loading"));
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***MakeUpBtn");
        #endregion
    }

    public void btnDressUpEvent()
    {
        soundHome.PlayClickSound();

        ButtonManager.isMakeUp = 0;

        StartCoroutine(LoadLeavel("Loading"));
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***DressUpBtn");
        #endregion
    }

    #region Photo

    public void btnTakePhotoEvent()
    {

        soundHome.PlayClickSound();

        ButtonManager.isMakeUp = 2;

        StartCoroutine(LoadLeavel("Loading"));
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***PhotoSeassion");
        #endregion

    }

    #endregion

    public void Character1Click()
    {
        // Silences every introduction, blocks the banner and requests the "Ulaz" interstitial. It
        // then stores the zero-based character index in redBrojLika, with dress-up mode, before
        // loading.
        StopIntroduceAll();
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character1");
        #endregion

        AD_tools2.canShowBanner = false;
        AD_tools2.showInterstitial("Ulaz");
        ButtonManager.redBrojLika = 0;
        ButtonManager.isMakeUp = 0;
        StartCoroutine(LoadLeavel("Loading"));

    }

    public void Character2Click()
    {
        StopIntroduceAll();
        AD_tools2.canShowBanner = false;
        AD_tools2.showInterstitial("Ulaz");
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character2");
        #endregion
        // Index 1 selects the second character. The remaining handlers differ only in this index
        // and the label.
        ButtonManager.redBrojLika = 1;
        ButtonManager.isMakeUp = 0;
        StartCoroutine(LoadLeavel("Loading"));

    }

    public void Character3Click()
    {
        StopIntroduceAll();
        AD_tools2.canShowBanner = false;
        AD_tools2.showInterstitial("Ulaz");
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character3");
        #endregion
        ButtonManager.redBrojLika = 2;
        ButtonManager.isMakeUp = 0;
        StartCoroutine(LoadLeavel("Loading"));

    }

    public void Character4Click()
    {
        StopIntroduceAll();
        AD_tools2.canShowBanner = false;
        AD_tools2.showInterstitial("Ulaz");
        #region Flurry
        buttonsFlurry.SendMessage("ButtonClick", "ScenaBiranje***Character4");
        #endregion
        ButtonManager.redBrojLika = 3;
        ButtonManager.isMakeUp = 0;
        StartCoroutine(LoadLeavel("Loading"));

    }

    /// <summary>
    /// Calls the stop method for all four introduction clips, because a character click can arrive
    /// while any of them is playing.
    /// </summary>
    void StopIntroduceAll()
    {
        soundHome.StopIntroduceCharacter1();
        soundHome.StopIntroduceCharacter2();
        soundHome.StopIntroduceCharacter3();
        soundHome.StopIntroduceCharacter4();
    }

    /// <summary>
    /// time is advanced by LateUpdate and also read by IntroduceDinah. showAdds is a one-time gate
    /// for the rate prompt. startingSlider mutes OnSliderChange during the opening scroll.
    /// </summary>
    float time = 0f;
    bool showAdds = false;
    bool startingSlider = true;

    /// <summary>
    /// Looks up Image1 to Image4 on every call, then maps the bar value to a band: [0, 0.15) Dinah,
    /// (0.3, 0.35) Aria, (0.6, 0.7) Philip, (0.8, 1] Character4. Values in the gaps change nothing.
    /// </summary>
    public void OnSliderChange()
    {
        string sliderPath = "Characters/Holder/ScrollRect/Scrollbar";
        Scrollbar bar = GameObject.Find(sliderPath).GetComponent<Scrollbar>();

        float value = bar.value;
        GameObject[] button = new GameObject[brojLikova];

        for (int i = 0; i < brojLikova; i++)
        {

            string path = "Characters/Holder/ScrollRect/Holder/Image" + (i + 1).ToString();
            button[i] = GameObject.Find(path);
        }

        if (!startingSlider)
        {
            // Each branch disarms its own band and re-arms its neighbours. Moving from 0 to 0.33
            // plays Aria and arms Dinah and Philip. Returning to 0.1 then plays Dinah again, while
            // staying inside one band plays nothing more.
            if (value >= 0 && value < 0.15 && canIntroduceDinah)
            {
                soundHome.StopIntroduceCharacter2();
                StartCoroutine("IntroduceDinah");
                canIntroduceDinah = false;
                canIntroduceAria = true;
                for (int i = 0; i < brojLikova; i++)
                {
                    if (i == 0)
                    {
                        // The selected character's image turns opaque white and its circle lights.
                        // Every other image becomes fully transparent and its circle turns off.
                        button[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        button[i].GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        kruzici[i].SetActive(false);
                    }
                }
            }
            else if (value > 0.3 && value < 0.35 && canIntroduceAria)
            {
                // Only the neighbouring characters' clips are stopped before the new introduction
                // starts by name.
                soundHome.StopIntroduceCharacter3();
                soundHome.StopIntroduceCharacter1();
                StartCoroutine("IntroduceAria");
                canIntroduceAria = false;
                canIntroduceDinah = true;
                canIntroducePhilip = true;
                for (int i = 0; i < brojLikova; i++)
                {
                    if (i == 1)
                    {
                        button[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        button[i].GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        kruzici[i].SetActive(false);
                    }
                }
            }
            else if (value > 0.6 && value < 0.7 && canIntroducePhilip)
            {
                soundHome.StopIntroduceCharacter2();
                soundHome.StopIntroduceCharacter4();
                StartCoroutine("IntroducePhilip");
                canIntroducePhilip = false;
                canIntroduceAria = true;
                canIntroduceCharacter4 = true;
                for (int i = 0; i < brojLikova; i++)
                {
                    if (i == 2)
                    {
                        button[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        button[i].GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        kruzici[i].SetActive(false);
                    }
                }
            }
            else if (value > 0.8 && value <= 1 && canIntroduceCharacter4)
            {
                soundHome.StopIntroduceCharacter3();
                StartCoroutine("IntroduceCharacter4");
                canIntroduceCharacter4 = false;
                canIntroducePhilip = true;
                for (int i = 0; i < brojLikova; i++)
                {
                    if (i == 3)
                    {
                        button[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        kruzici[i].SetActive(true);
                    }
                    else
                    {
                        button[i].GetComponent<Image>().color = new Color(0, 0, 0, 0);
                        kruzici[i].SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Working values that MusicControl and SoundControl rebuild from PlayerPrefs on every toggle.
    /// </summary>
    bool musicOn = true, soundOn = true;
    public GameObject musicON, musicOFF;
    public GameObject soundON, soundOFF;
    public GameObject rateDialog;

    /// <summary>
    /// Disabling this raycaster stops UI clicks from reaching the character buttons while a dialog
    /// is open.
    /// </summary>
    public GraphicRaycaster charactersCollider;
    /// <summary>
    /// Inverts the saved music value, treating a missing key as 0. Saved 1 becomes 0: ON hides, OFF
    /// shows and homeSound is deactivated. Saved 0 becomes 1. The zvuk field is not updated.
    /// </summary>
    public void MusicControl()
    {

        int tmpZvuk;
        if (PlayerPrefs.HasKey("zvuk"))
        {
            tmpZvuk = PlayerPrefs.GetInt("zvuk");
        }
        else
        {
            tmpZvuk = 0;
        }

        if (tmpZvuk == 0)
        {
            musicOn = true;
        }
        else
        {
            musicOn = false;
        }

        Debug.Log("#zvukTmp" + tmpZvuk);
        if (musicOn)
        {
            musicON.SetActive(true);
            musicOFF.SetActive(false);
            homeSound.SetActive(true);
            tmpZvuk = 1;

        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            homeSound.SetActive(false);
            tmpZvuk = 0;
        }

        PlayerPrefs.SetInt("zvuk", tmpZvuk);

    }

    /// <summary>
    /// Inverts the saved voice value the same way, but only swaps the icons and saves the result.
    /// The prica volumes keep their Awake values, while the introduction waits read the new value
    /// the next time they run.
    /// </summary>
    public void SoundControl()
    {

        int tmpSound;
        if (PlayerPrefs.HasKey("sound"))
        {
            tmpSound = PlayerPrefs.GetInt("sound");
        }
        else
        {
            tmpSound = 0;
        }

        if (tmpSound == 0)
        {
            soundOn = true;
        }
        else
        {
            soundOn = false;
        }

        Debug.Log("#soundTmp" + tmpSound);
        if (soundOn)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            tmpSound = 1;

        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);
            tmpSound = 0;
        }

        PlayerPrefs.SetInt("sound", tmpSound);

    }
}
