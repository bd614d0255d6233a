/*
 * Runs one play scene of a dress-up and make-up game. Start activates the character chosen by the
 * static redBrojLika and places it for dress-up, make-up or a photo session, according to the
 * static isMakeUp. Update turns each mouse release into the name of the object under the pointer,
 * and ButtonClickEvent switches on that name to apply clothing or make-up, open dialogs, switch
 * audio or leave the scene. The category buttons (ClickButton1–14 and ClickChangeBackground) set
 * the shared komadOdece, makeUpDeo and isDressUpButtons, which ClickElement1–6 then read to decide
 * what item buttons 1–6 apply. A locked item runs a reward video: its name is kept in isClicked,
 * and NastaviKlik replays it with firstClick false to record the purchase and apply the item. Most
 * actions also send a "ButtonClick" message to buttonKomunikacija.
 */
using System;
using System.Collections;
using UnityEngine;

public class ButtonManager : MonoBehaviour
{

    #region promenljive
    /// <summary>
    /// Name of the object hit at the last mouse release, set in Update by RaycastFunct. Several
    /// ButtonClickEvent cases pass it to GameObject.Find to animate the pressed button, so it must
    /// still name an existing object when those cases run, including when they are reached through
    /// ClickElement or NastaviKlik rather than a tap.
    /// </summary>
    private string rez=string.Empty;

    /// <summary>
    /// Static, so its value lasts beyond this instance and this scene. The btnSave case sets it to
    /// true when it opens ZadnjiEkran. The btnFinish case shows its own interstitial and then sets
    /// it to false.
    /// </summary>
    public static  bool canShowAds = false;

    /// <summary>
    /// Receives the "FaceLike" message, with the link from GlavnaBiranje.linkFB as its argument, in
    /// btnFacebook.
    /// </summary>
    public GameObject komunikacija;

    /// <summary>
    /// Receives every "ButtonClick" message this class sends. The payload is a tag ("Scenaplay",
    /// "ScenaBiranje", "ScenaBiranjeShop" or "about") joined to a button name by "***", for example
    /// "Scenaplay***btnHome".
    /// </summary>
    public GameObject buttonKomunikacija;

    public GameObject mainCamera;
    /// <summary>
    /// Background controller. Start calls Promeni(false), Shuffle ends with Promeni(true), the
    /// btnPoz1–6 cases call SetBackground(1–6), and MusicControl calls UgasiZvukPozadine when it
    /// turns the music off.
    /// </summary>
    public PromeniPozadinu menjajPozadinu;
    /// <summary>
    /// The only particle system this class uses. PlayEfects moves it to a position for each
    /// character and part before playing it. Shuffle plays it wherever it was last placed.
    /// </summary>
    public ParticleSystem efekti;
    private bool niziElem = true;
    public Voice voice;
    public GameObject loading;
    /// <summary>
    /// Final screen. While it is active, Escape does nothing. The btnSave and btnFinish cases
    /// activate it.
    /// </summary>
    public GameObject ZadnjiEkran;
    /// <summary>
    /// Photo menu. While it is active, Escape does nothing, and the btnSave, btnKamera, btnPozadina
    /// and btnFinish cases skip their work. StartPhotoSeassion, btnTakePhoto and btnLoadPhoto
    /// activate it.
    /// </summary>
    public GameObject menuSlikanje;
    /// <summary>
    /// Photo-option chooser opened by btnKamera. While it is active, tapping a character plays no
    /// speech, and the btnSave, btnKamera, btnPozadina and btnFinish cases skip their work. Escape
    /// closes it before any other dialog.
    /// </summary>
    public GameObject MenuChoose;
    public GameObject slikanje;
    public GameObject ucitajSliku;
    private bool menuOdeca = true;
    public GameObject aboutDialog;

    /// <summary>
    /// Group of buttons. btnKamera moves it to (0, 40, 0) when MenuChoose opens. btnCloseMenuChoose
    /// and Escape move it back to (0, -25, -3) when MenuChoose closes.
    /// </summary>
    public GameObject dugmiciSvi;

    /// <summary>
    /// 1 while the ostliHolder panel has been sent "show", 0 after "hide". It is static, so a value
    /// left from an earlier scene would survive; Start resets it to 0 so that the first btnMenu
    /// press sends "show". The btnPozadina case acts only while this is 1.
    /// </summary>
    public static int buttonsDole = 0;
    /// <summary>
    /// Shown or hidden flag for the three settings buttons under MenuChoose.
    /// DugmiciSettingsAnimacija flips it each time it sends a trigger.
    /// </summary>
    public static int settingsDole = 0;

    /// <summary>
    /// Local position and scale of the character in dress-up mode. Start applies them when isMakeUp
    /// is 0, and the goDressUp transition in Update eases toward them.
    /// </summary>
    public static Vector3 dressUpPos = new Vector3(0,4,0);
    public static Vector3 dressUpScale = new Vector3(1,1,1);
    /// <summary>
    /// Start uses makeUpPos with makeUpScale when isMakeUp is 1. The goMakeUp transition in Update
    /// instead eases toward (0, -5, 0) with makeUpScale. So the make-up pose after a scene load is
    /// not the same as the pose reached by switching modes.
    /// </summary>
    public static Vector3 makeUpPos=new Vector3(0,0,0);
    public static Vector3 makeUpScale =new Vector3(1.75f,1.75f,1);
	
    /// <summary>
    /// One entry per character, indexed by redBrojLika (0–3). PromeniOdecu applies a clothing item
    /// and ResetButtons clears the selection. Entry 0 also receives SetClickBack and
    /// ResetButtons(7) in background mode, whichever character is active.
    /// </summary>
    public MenjajTeksturu[] dressUpTeksture;
    /// <summary>
    /// Make-up scripts, one per character and indexed the same way as dressUpTeksture. MakeUp
    /// applies item 1–10 of part makeUpDeo.
    /// </summary>
    public MakeUpTeksture[] makeUpTeksture;
    /// <summary>
    /// Static index of the active character, from 0 to 3. It selects the scene that Start
    /// activates, both texture scripts, the icon folder "Ikone/Character" + index, the effect
    /// positions in PlayEfects, and the first digits of the lock key.
    /// </summary>
    public static int redBrojLika;
    Vector3 camScena_dress = new Vector3(0, -30, -10);

    /// <summary>
    /// Closed by Escape or by btnCloseShopDialogSP. Both also set the camera's local x back to 0.
    /// </summary>
    public GameObject shopDialog;

    /// <summary>
    /// Active make-up part, 0–6, set by ClickButton8–14. After a reward video it selects which
    /// Kupljen method records the purchase, and PlayEfects uses it to place the make-up effect.
    /// </summary>
    int makeUpDeo = 0;

    /// <summary>
    /// Scratch value shared by MusicControl and SoundControl: 1 when the toggled feature ends up on
    /// and 0 when it ends up off. Each method writes it to its own PlayerPrefs key.
    /// </summary>
    int zvuk = 0;

    /// <summary>
    /// Static category index. ClickButton1–7 set it to 0–6 for the dress-up categories, and
    /// ClickButton8–14 set it to 7–13 for the make-up categories. It indexes the folder table in
    /// GetIconPath and the row of ShopItemsScript.tabel, and it forms the middle of the lock key.
    /// </summary>
    public static int komadOdece=0;

    int brElem = 0;

    /// <summary>
    /// One toggle for each of the seven dress-up category buttons. True means the next press
    /// highlights the button. Each press flips its own entry and sets every other entry in both
    /// arrays back to true.
    /// </summary>
    private bool []dressUpBtnStatus;
    /// <summary>
    /// The same toggles for the seven make-up category buttons, kept in step with dressUpBtnStatus
    /// by the same reset loops.
    /// </summary>
    private bool []makeUpBtnStatus;

    /// <summary>
    /// The active character's scene. It is null until Start picks it, and the Update transitions
    /// and StartPhotoSeassion move and scale it.
    /// </summary>
    private GameObject vilaPlay=null;

    /// <summary>
    /// While true, Update eases vilaPlay toward the make-up pose every frame with both mode
    /// buttons' colliders off. ClickButton1–7 do nothing until it clears.
    /// </summary>
    private bool goMakeUp = false;
    /// <summary>
    /// While true, Update eases vilaPlay toward dressUpPos. ClickButton8–14 do nothing until it
    /// clears. Every dress-up category press sets it.
    /// </summary>
    private bool goDressUp = false;

    /// <summary>
    /// Static scene mode read by Start: 0 for dress-up, 1 for make-up, 2 for the photo session. The
    /// btnDressUp and btnMakeUp cases set it to 0 or 1. The opening slide in Update uses it to
    /// choose which category to open.
    /// </summary>
    public static int isMakeUp = 0;
    public static int isPhotoSeassion = -1;

    public GameObject btnMakeUp;
    public GameObject btnDressUp;

    private bool isMakeUpShuffle = true;

    private  ShopItemsScript itemsScript;

    /// <summary>
    /// Toggle for the background category button, used like the status arrays: slot 14 is
    /// highlighted only when it is true, and each ClickChangeBackground call flips it.
    /// </summary>
    private bool btnPoz = true;

    //first show
    public GameObject katanci;

    //swipe elementi
    bool swipeElem=false;
    /// <summary>
    /// Start point of a swipe. While swipeElem is true, Update measures rastojanjeElem from its x.
    /// </summary>
    Vector3 mouseStart = Vector3.zero;
    Vector3 colliderPocetak = Vector3.zero;
    /// <summary>
    /// Horizontal distance of the current swipe, in world units. Items 7–10 in both modes apply
    /// only while it is below 0.5, so a press after a wider horizontal move applies nothing.
    /// </summary>
    float rastojanjeElem;
    GameObject tmpObj = null;

    //scenes
    float height;

    /// <summary>
    /// Scroll panel of the categories. It is hidden while MenuChoose or the more-games dialog is
    /// open and shown again when they close.
    /// </summary>
    public GameObject buttonsCategories;

    /// <summary>
    /// Progress of the opening scrollbar slide. It starts at 0 and grows by deltaTime/1.2 each
    /// frame until it is at least 1.
    /// </summary>
    float time=0f;

    /// <summary>
    /// Set at the end of Start. Update runs the scrollbar slide while it is true and clears it when
    /// the slide ends or the scrollbar is missing.
    /// </summary>
    bool startingSlider = false;

    /// <summary>
    /// Selects the next trigger that DugmiciLevoAnimacija sends: "dole" when it is 0 and "gore"
    /// when it is 1.
    /// </summary>
    int isButtonsDown = 0;

    #region about dialog
    public GameObject moreGamesDialog;
    /// <summary>
    /// SetButtonState gives this sprite to the highlighted category button and imgNormal to the
    /// other fourteen.
    /// </summary>
    public Sprite imgActive;
    public Sprite imgNormal;
    /// <summary>
    /// MusicControl and SoundControl recompute these from PlayerPrefs on every call, so the initial
    /// values are never read before being set.
    /// </summary>
    bool music = true;
    bool sound = true;
    /// <summary>
    /// MusicControl keeps exactly one of musicON and musicOFF active. SoundControl does the same
    /// with soundON and soundOFF.
    /// </summary>
    public GameObject musicON;
    public GameObject musicOFF;
    public GameObject soundON;
    public GameObject soundOFF;
    /// <summary>
    /// Background music object. Turning music on activates it and enables its AudioSource; turning
    /// music off deactivates it.
    /// </summary>
    public GameObject backMusic;
    #endregion

    /// <summary>
    /// Mode of the six item buttons, read by ClickElement1–6: 0 for dress-up (set by
    /// ClickButton1–7), 1 for make-up (set by ClickButton8–14), 2 for backgrounds (set by
    /// ClickChangeBackground).
    /// </summary>
    int isDressUpButtons = 0;

    /// <summary>
    /// Name of the item waiting on a reward video. It is set right after PrikaziRewardVideo, and
    /// NastaviKlik replays it. A later locked press overwrites it, so only the last one is
    /// replayed.
    /// </summary>
    public string isClicked=string.Empty;

    /// <summary>
    /// Instance looked up by object name in Start and used to show the reward video. Banner,
    /// interstitial, video-availability and ad-running checks go through static AD_tools2 members
    /// instead.
    /// </summary>
    AD_tools2 ad_tools2;

    #region variables to Buffer
    /// <summary>
    /// Lock list searched by DaLiNijeNaSpisakuZakljucanih. The search uses string.Contains, so any
    /// run of characters equal to the key counts as a match, whatever separators come around it.
    /// </summary>
    public static string lockedItems = "00dugmeElem6*01dugmeElem3*02dugmeElem1*03dugmeElem1*04dugmeElem6*06dugmeElem3*08elem5_m*09elem3_m*011elem3_m*012elem4_m*013elem4_m*05dugmeElem1*010elem6_m*07elem4_m10dugmeElem2*11dugmeElem5*12dugmeElem3*13dugmeElem4*14dugmeElem6*16dugmeElem4*18elem1_m*19elem6_m*111elem5_m*112elem2_m*113elem2_m*15dugmeElem4*110elem4_m*17elem5_m20dugmeElem5*21dugmeElem5*22dugmeElem2*23dugmeElem1*24dugmeElem1*26dugmeElem4*28elem3_m*29elem4_m*211elem1_m*212elem1_m*213elem6_m*25dugmeElem4*210elem4_m*27elem5_m30dugmeElem4*31dugmeElem4*32dugmeElem2*33dugmeElem4*34dugmeElem6*36dugmeElem6*38elem6_m*39elem2_m*311elem5_m*312elem2_m*313elem3_m*35dugmeElem5*310elem3_m*37elem6_m";
    #endregion
    #endregion



    void OnGUI()
    {
    }


    /// <summary>
    /// Runs before Start and before the first Update, so itemsScript is set before the opening
    /// slide's first category click reaches ShowIcons and CheckIsUnlock. The scene needs an object
    /// named "ShopItemsScript" with that component, otherwise GetComponent is called on null and
    /// throws.
    /// </summary>
    void OnEnable()
    {
        itemsScript = GameObject.Find("ShopItemsScript").GetComponent<ShopItemsScript>();
        // Only writes a log line. No state changes when no reward video is available.
        if (!AD_tools2.DaLiImaVideo())
        {
            Debug.Log("Otkljucao elemente");
        }
    }
    // Use this for initialization
    void Start()
    {
        // Both lookups go by object name. The scene must contain "Chartboost" and "GlavnaSkripta"
        // with these components, otherwise GetComponent is called on null and Start stops with an
        // exception.
        ad_tools2 = GameObject.Find("Chartboost").GetComponent<AD_tools2>();
        Glavna l_Glavna = GameObject.Find("GlavnaSkripta").GetComponent<Glavna>();

        ////////////////////inicijalizacija niza koji proverava stanje dugmica
        dressUpBtnStatus = new bool[7];
        makeUpBtnStatus = new bool[7];
        // All toggles start true, so the first press of any category highlights it.
        for (int i = 0; i < 7; i++)
        {
            dressUpBtnStatus[i] = true;
            makeUpBtnStatus[i] = true;
        }
        // Scene order follows the character index: scene[0] is used for redBrojLika 0, and so on
        // up to scene[3] for 3.
        GameObject[] scene = {l_Glavna.GetScena1(),l_Glavna.GetScena2(),l_Glavna.GetScena3(),l_Glavna.GetScena4()};

        #region new slider
        string strScrollBar = "Canvas/Panel/Scroll View/" + "Scrollbar";
        GameObject scrollBarObj = GameObject.Find(strScrollBar);
        UnityEngine.UI.Scrollbar scrollbar = scrollBarObj.GetComponent<UnityEngine.UI.Scrollbar>();
        // The list starts scrolled to 1, and the slide in Update then moves it to 0.
        scrollbar.value = 1;
        #endregion

        // Reset because the field is static. Otherwise a panel left open in an earlier scene would
        // make the next btnMenu press send "hide" first.
        buttonsDole = 0;

        // Only the chosen character is activated. If redBrojLika is outside 0–3, vilaPlay stays
        // null and the placement below throws.
        for (int i = 0; i < 4; i++)
        {
            //if active scene
            if (i == redBrojLika)
            {
                vilaPlay = scene[i];
                vilaPlay.SetActive(true);
            }
        }

        // Make-up start: character at makeUpPos and makeUpScale, category scrollbar centred at
        // 0.5, and btnDressUp shown as the way to switch back.
        if (isMakeUp == 1)
        {
            vilaPlay.transform.localPosition = makeUpPos;
            vilaPlay.transform.localScale = makeUpScale;
////////////////////buttons categories
            GameObject buttonsCaregories = GameObject.Find("Canvas/ButtonsCategories/ScrollField/Scrollbar");
            UnityEngine.UI.Scrollbar scrollbarCategories = buttonsCaregories.GetComponent<UnityEngine.UI.Scrollbar>();

            scrollbarCategories.value = 0.5f;
///////////// Make up po defaultu
            btnDressUp.SetActive(true);
            btnMakeUp.SetActive(false);
        }
        // Dress-up start: character at dressUpPos and dressUpScale, with btnMakeUp shown. A value
        // of 2 matches neither block and leaves the placement to StartPhotoSeassion.
        if (isMakeUp == 0)
        {
            vilaPlay.transform.localPosition = dressUpPos;
            vilaPlay.transform.localScale = dressUpScale;


////////////// Dress up po defaultu
            btnMakeUp.SetActive(true);
            btnDressUp.SetActive(false);
        }
        // Photo start: the coroutine poses the character at once and opens the photo menu after
        // 0.1 s.
        if (isMakeUp == 2)
        {
            StartCoroutine(StartPhotoSeassion());
        }
        // The background is set before the slider starts, with the same Promeni(false) call in
        // every mode.
        menjajPozadinu.Promeni(false);
////////slider
        startingSlider = true;
    }

    /// <summary>
    /// Each frame runs, in this order: the opening slide, the two mode transitions, swipe tracking,
    /// Escape handling and tap dispatch.
    /// </summary>
    void Update()
    {
        #region slider
        //scrollbar
        if(startingSlider)
        {
            UnityEngine.UI.Scrollbar scrollbar;
            string strScrollBar = "Canvas/Panel/Scroll View/" + "Scrollbar";
            GameObject scrollBarObj = GameObject.Find(strScrollBar);

            if (scrollBarObj)
            {
                scrollbar = scrollBarObj.GetComponent<UnityEngine.UI.Scrollbar>();
                // Mathf.Lerp clamps time to 0–1, so the value moves from 1 to 0 and then stays at
                // 0. At 60 fps time grows by about 0.0139 per frame, so it reaches 1 after about
                // 72 frames, roughly 1.2 seconds.
                scrollbar.value = Mathf.Lerp(1, 0, time);
                if (time < 1)
                {
                    time = time + Time.deltaTime / 1.2f;
                }

                // The value becomes exactly 0 once time reaches 1. The slide then ends and opens
                // the first category of the current mode: ClickButton1 for dress-up, ClickButton9
                // for make-up. In photo mode (isMakeUp 2) it opens none.
                if (scrollbar.value == 0)
                {
                    startingSlider = false;
                    if (isMakeUp == 0)
                        ClickButton1();//skroluje dress up elemente
                    else if (isMakeUp == 1)
                        ClickButton9();
                }
            }
            else
            {
                // Clearing the flag stops the search, so a missing scrollbar is logged once
                // instead of every frame.
                Debug.LogError("Slider not found.");
                startingSlider = false;
            }
        }
        #endregion

        // Each frame moves vilaPlay by deltaTime*10 of the remaining gap to (0, -5, 0). At 60 fps
        // that is about 17% per frame, so a 9-unit gap in y drops below 0.1 after about 25 frames.
        // The transition then snaps to the target and turns the colliders back on.
        if (goMakeUp)
        {
            // With both colliders off, neither mode button can be hit during the move, so no
            // second switch can start halfway.
            btnDressUp.GetComponent<BoxCollider>().enabled = false;
            btnMakeUp.GetComponent<BoxCollider>().enabled = false;
            Vector3 tmpDole = new Vector3(0, -5, 0);
            Vector3 scaleDole = makeUpScale;

            btnDressUp.SetActive(true);
            btnMakeUp.SetActive(false);

            vilaPlay.transform.position = Vector3.Lerp(vilaPlay.transform.position, tmpDole, Time.deltaTime * 10);
            vilaPlay.transform.localScale = Vector3.Lerp(vilaPlay.transform.localScale, scaleDole, Time.deltaTime * 10);

            // The test uses world y, while the snap below sets the local position and local scale.
            // Once set exactly, the flag clears and the move stops.
            if (Mathf.Abs(vilaPlay.transform.position.y-tmpDole.y)<0.1)
            {
                goMakeUp = false;
                vilaPlay.transform.localPosition = tmpDole;
                vilaPlay.transform.localScale = scaleDole;
                btnDressUp.GetComponent<BoxCollider>().enabled = true;
                btnMakeUp.GetComponent<BoxCollider>().enabled = true;
            }
        }

        // The same easing toward dressUpPos and dressUpScale. Every ClickButton1–7 call sets
        // goDressUp, so opening any dress-up category returns the character to the dress-up pose.
        if (goDressUp)
        {
            btnDressUp.GetComponent<BoxCollider>().enabled = false;
            btnMakeUp.GetComponent<BoxCollider>().enabled = false;

            Vector3 tmpDole = dressUpPos;
            Vector3 scaleDole = dressUpScale;

            btnMakeUp.SetActive(true);
            btnDressUp.SetActive(false);

            vilaPlay.transform.position = Vector3.Lerp(vilaPlay.transform.position, tmpDole, Time.deltaTime *10);
            vilaPlay.transform.localScale = Vector3.Lerp(vilaPlay.transform.localScale, scaleDole, Time.deltaTime * 10);

            if (Mathf.Abs(vilaPlay.transform.position.y-tmpDole.y)<0.1)
            {
                goDressUp = false;
                vilaPlay.transform.localPosition = tmpDole;
                vilaPlay.transform.localScale = scaleDole;
                btnDressUp.GetComponent<BoxCollider>().enabled = true;
                btnMakeUp.GetComponent<BoxCollider>().enabled = true;
            }
        }
        // The distance is measured along x only, in world units from mouseStart, and only while a
        // swipe is active.
        if (swipeElem)
        {
            float rastojanje = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - mouseStart.x;
            rastojanjeElem = Math.Abs(rastojanje);
        }

        // A release ends any swipe before the tap below is resolved in the same frame.
        if (Input.GetMouseButtonUp(0))
        {
            swipeElem = false;
        }

        // Escape closes the topmost open layer, checked in the order below. With none open and no
        // ad running, it leaves for the Loading scene. While the photo menu or the final screen is
        // up, it does nothing at all.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (menuSlikanje.activeSelf)
            {
                return;
            }
            if (ZadnjiEkran.activeSelf)
            {
                return;
            }
            // Closing MenuChoose restores the same layout as btnCloseMenuChoose: buttons back to
            // (0, -25, -3) and categories shown.
            if (MenuChoose.activeSelf)
            {
                dugmiciSvi.transform.localPosition = new Vector3(0, -25, -3);
                buttonsCategories.SetActive(true);
                MenuChoose.SetActive(false);
            }
            else if (shopDialog.activeSelf)
            {
                // Only x goes back to 0; y and z stay as they are.
                Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                shopDialog.SetActive(false);
            }
            else if (moreGamesDialog.activeSelf)
            {
                Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                // The camera size is also reset, to 14, along with x, and the categories come
                // back.
                Camera.main.orthographicSize = 14;

                moreGamesDialog.SetActive(false);
                buttonsCategories.SetActive(true);
            }
            else if (aboutDialog.activeSelf)
            {
                aboutDialog.SetActive(false);
            }
            else if (!AD_tools2.reklamaUToku)
            {
                // Leaving is blocked while AD_tools2.reklamaUToku is true.
                StartCoroutine(PovratakNaGlavnu());
            }

        }

        // Tap dispatch: resolve the name under the pointer, drop empty results and "Zatamni", then
        // call ButtonClickEvent for each hit on the ray that carries that name.
        if (Input.GetMouseButtonUp(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            // A second cast from the same position. The tap goes through only when both casts
            // return the same name.
            string pom = RaycastFunct(Input.mousePosition);

            // "Zatamni" is only logged. The condition below excludes it, so it never reaches
            // ButtonClickEvent.
            if (rez=="Zatamni")
            {
		Debug.Log("Zatamni");
                
            }
            if (rez!=string.Empty && rez!="Zatamni" && rez==pom)
            {
                Ray ray;
                RaycastHit[] hits;

                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // RaycastAll is called without a distance, so it reaches beyond RaycastFunct's 30
                // units. Each hit named pom causes its own ButtonClickEvent call, so two colliders
                // with the same name on the ray give two clicks.
                hits = Physics.RaycastAll(ray);

                if (hits != null)
                {
                    foreach (var hit in hits)
                    {
                        if (hit.collider.gameObject.name == pom)
                        {
                            // Taps are dropped while an ad is running.
                            if(!AD_tools2.reklamaUToku)
                                ButtonClickEvent(hit.collider.gameObject.name, true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Static accessor for komadOdece, so callers need no ButtonManager instance.
    /// </summary>
    public static int GetKomadOdece()
    {
        return komadOdece;
    }

    /// <summary>
    /// Returns true when the key is not in lockedItems. Example: character 0, category 0 and
    /// "dugmeElem6" give "00dugmeElem6". Contains finds it, so the result is false and the item may
    /// need a video.
    /// </summary>
    bool DaLiNijeNaSpisakuZakljucanih(string zakljucan)
    {
	Debug.Log("-----> Zakljucan item: " + zakljucan);
        if(lockedItems.Contains(zakljucan))
        {
            return false;
        }else
        {
            return true;
        }
    }

    /// <summary>
    /// Continues after a reward video. It replays the stored isClicked with firstClick false, which
    /// records the purchase through itemsScript and applies the item. If isClicked is empty, no
    /// case matches and nothing happens.
    /// </summary>
    public void NastaviKlik()
    {
        Debug.Log("-----> Unlock: " + isClicked);
        ButtonClickEvent(isClicked,false);
    }

    /// <summary>
    /// Dispatcher keyed by object name. firstClick is true for taps and ClickElement calls, and
    /// false only on the NastaviKlik replay.
    /// </summary>
    public void ButtonClickEvent(string name, bool firstClick)
    {
        // Starts as the video-available flag. The lock check below turns it into "a reward video
        // must be shown".
        bool daLiJeOtkljucan = AD_tools2.DaLiImaVideo();
        bool imaVideo = daLiJeOtkljucan;
        #region Da Li Je Otkljucan
        // The key is character index, category index and name run together. Example: redBrojLika
        // 1, komadOdece 3 and "dugmeElem4" give "13dugmeElem4". An item not on the list never
        // needs a video (false). A listed item needs one only when DaLiImaVideo returned true.
        if (DaLiNijeNaSpisakuZakljucanih(redBrojLika.ToString() + komadOdece.ToString() + name))
        {
            daLiJeOtkljucan = false;
        }
        else
        {
            daLiJeOtkljucan = imaVideo;
        }
        #endregion

        switch (name)
        {
            // Make-up items 1–6. On a tap, the item applies at once when tabel[komadOdece, item-1]
            // is 1 or no video is needed; otherwise a reward video starts and the name is stored.
            // On the replay, the purchase is recorded through the Kupljen method chosen by
            // makeUpDeo, and then the item applies.
            case "elem1_m":
                {
                    if (firstClick)
                    {
                        // Column 0 belongs to item 1. For make-up categories, komadOdece here is
                        // 7–13, because that is what ClickButton8–14 set.
                        if (ShopItemsScript.tabel[komadOdece, 0] == 1 || !daLiJeOtkljucan)
                        {
                            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 1,false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za elem1_m");
                        }
                    }
                    else
                    {
                        // makeUpDeo picks the method: Kupljen70 for 0, through Kupljen130 for 6.
                        // elem2_m–elem6_m follow the same pattern with last digits 1–5. A
                        // makeUpDeo outside 0–6 records nothing but the item is still applied.
                        if (makeUpDeo == 0)
                        {
                            itemsScript.Kupljen70(redBrojLika);
                        }
                        else if (makeUpDeo == 1)
                        {
                            itemsScript.Kupljen80(redBrojLika);
                        }
                        else if (makeUpDeo == 2)
                        {
                            itemsScript.Kupljen90(redBrojLika);
                        }
                        else if (makeUpDeo == 3)
                        {
                            itemsScript.Kupljen100(redBrojLika);
                        }
                        else if (makeUpDeo == 4)
                        {
                            itemsScript.Kupljen110(redBrojLika);
                        }
                        else if (makeUpDeo == 5)
                        {
                            itemsScript.Kupljen120(redBrojLika);
                        }
                        else if (makeUpDeo == 6)
                        {
                            itemsScript.Kupljen130(redBrojLika);
                        }

                        makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 1,false);
                    }
                    // The click sound and the message run on both the tap and the replay,
                    // including a tap that only started a video.
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem1_m");
                    break;
                }
            // Same flow as elem1_m for item 2: tabel column 1 and Kupljen71–Kupljen131.
            case "elem2_m":
                {

                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 1] == 1 || !daLiJeOtkljucan)
                        {
                            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 2,false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za elem2_m");
                        }
                    }
                    else
                    {
                        if (makeUpDeo == 0)
                        {
                            itemsScript.Kupljen71(redBrojLika);
                        }
                        else if (makeUpDeo == 1)
                        {
                            itemsScript.Kupljen81(redBrojLika);
                        }
                        else if (makeUpDeo == 2)
                        {
                            itemsScript.Kupljen91(redBrojLika);
                        }
                        else if (makeUpDeo == 3)
                        {
                            itemsScript.Kupljen101(redBrojLika);
                        }
                        else if (makeUpDeo == 4)
                        {
                            itemsScript.Kupljen111(redBrojLika);
                        }
                        else if (makeUpDeo == 5)
                        {
                            itemsScript.Kupljen121(redBrojLika);
                        }
                        else if (makeUpDeo == 6)
                        {
                            itemsScript.Kupljen131(redBrojLika);
                        }

                        makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 2,false);
                    }
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem2_m");
                    break;
                }
            // Same flow for item 3: tabel column 2 and Kupljen72–Kupljen132.
            case "elem3_m":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 2] == 1 || !daLiJeOtkljucan)
                        {
                            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 3,false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za elem3_m");
                        }
                    }
                    else
                    {
                        if (makeUpDeo == 0)
                        {
                            itemsScript.Kupljen72(redBrojLika);
                        }
                        else if (makeUpDeo == 1)
                        {
                            itemsScript.Kupljen82(redBrojLika);
                        }
                        else if (makeUpDeo == 2)
                        {
                            itemsScript.Kupljen92(redBrojLika);
                        }
                        else if (makeUpDeo == 3)
                        {
                            itemsScript.Kupljen102(redBrojLika);
                        }
                        else if (makeUpDeo == 4)
                        {
                            itemsScript.Kupljen112(redBrojLika);
                        }
                        else if (makeUpDeo == 5)
                        {
                            itemsScript.Kupljen122(redBrojLika);
                        }
                        else if (makeUpDeo == 6)
                        {
                            itemsScript.Kupljen132(redBrojLika);
                        }

                        makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 3,false);
                    }
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem3_m");
                    break;
                }
            // Same flow for item 4: tabel column 3 and Kupljen73–Kupljen133.
            case "elem4_m":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 3] == 1 || !daLiJeOtkljucan)
                        {
                            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 4,false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za elem4_m");
                        }
                    }
                    else
                    {
                        if (makeUpDeo == 0)
                        {
                            itemsScript.Kupljen73(redBrojLika);
                        }
                        else if (makeUpDeo == 1)
                        {
                            itemsScript.Kupljen83(redBrojLika);
                        }
                        else if (makeUpDeo == 2)
                        {
                            itemsScript.Kupljen93(redBrojLika);
                        }
                        else if (makeUpDeo == 3)
                        {
                            itemsScript.Kupljen103(redBrojLika);
                        }
                        else if (makeUpDeo == 4)
                        {
                            itemsScript.Kupljen113(redBrojLika);
                        }
                        else if (makeUpDeo == 5)
                        {
                            itemsScript.Kupljen123(redBrojLika);
                        }
                        else if (makeUpDeo == 6)
                        {
                            itemsScript.Kupljen133(redBrojLika);
                        }

                        makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 4,false);
                    }
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem4_m");
                    break;
                }
            // Same flow for item 5: tabel column 4 and Kupljen74–Kupljen134.
            case "elem5_m":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 4] == 1 || !daLiJeOtkljucan)
                        {
                            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 5,false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za elem5_m");
                        }
                    }
                    else
                    {
                        if (makeUpDeo == 0)
                        {
                            itemsScript.Kupljen74(redBrojLika);
                        }
                        else if (makeUpDeo == 1)
                        {
                            itemsScript.Kupljen84(redBrojLika);
                        }
                        else if (makeUpDeo == 2)
                        {
                            itemsScript.Kupljen94(redBrojLika);
                        }
                        else if (makeUpDeo == 3)
                        {
                            itemsScript.Kupljen104(redBrojLika);
                        }
                        else if (makeUpDeo == 4)
                        {
                            itemsScript.Kupljen114(redBrojLika);
                        }
                        else if (makeUpDeo == 5)
                        {
                            itemsScript.Kupljen124(redBrojLika);
                        }
                        else if (makeUpDeo == 6)
                        {
                            itemsScript.Kupljen134(redBrojLika);
                        }

                        makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 5,false);
                    }
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem5_m");
                    break;
                }
            // Same flow for item 6: tabel column 5 and Kupljen75–Kupljen135.
            case "elem6_m":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 5] == 1 || !daLiJeOtkljucan)
                        {
                            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 6,false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za elem6_m");
                        }
                    }
                    else
                    {
                        if (makeUpDeo == 0)
                        {
                            itemsScript.Kupljen75(redBrojLika);
                        }
                        else if (makeUpDeo == 1)
                        {
                            itemsScript.Kupljen85(redBrojLika);
                        }
                        else if (makeUpDeo == 2)
                        {
                            itemsScript.Kupljen95(redBrojLika);
                        }
                        else if (makeUpDeo == 3)
                        {
                            itemsScript.Kupljen105(redBrojLika);
                        }
                        else if (makeUpDeo == 4)
                        {
                            itemsScript.Kupljen115(redBrojLika);
                        }
                        else if (makeUpDeo == 5)
                        {
                            itemsScript.Kupljen125(redBrojLika);
                        }
                        else if (makeUpDeo == 6)
                        {
                            itemsScript.Kupljen135(redBrojLika);
                        }

                        makeUpTeksture[redBrojLika].MakeUp(redBrojLika, makeUpDeo, 6,false);
                    }
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem6_m");
                    break;
                }
            // Make-up items 7–10 have no lock check. They apply only when the last swipe moved
            // less than 0.5 units, then animate the button named rez and play the make-up effect.
            // The if-chain covers redBrojLika 0–3; any other index applies nothing.
            case "elem7_m":
                {
                    if (rastojanjeElem < 0.5f)
                    {
                        if (redBrojLika == 0)
                        {
                            makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 7,false);
                        }
                        else if (redBrojLika == 1)
                        {
                            makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 7,false);
                        }
                        else if (redBrojLika == 2)
                        {
                            makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 7,false);
                        }
                        else if (redBrojLika == 3)
                        {
                            makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 7,false);
                        }

                        // rez must name an object that exists at this point, because AnimateButton
                        // reads the found object's name.
                        AnimateButton(GameObject.Find(rez));
                        voice.PlaySoundKlik();
                        PlayEfects(0);
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem7_m");
                    }
                    break;
                }
            // Same as elem7_m with item 8.
            case "elem8_m":
                {
                    if (rastojanjeElem < 0.5f)
                    {
                        if (redBrojLika == 0)
                        {
                            makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 8,false);
                        }
                        else if (redBrojLika == 1)
                        {
                            makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 8,false);
                        }
                        else if (redBrojLika == 2)
                        {
                            makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 8,false);
                        }
                        else if (redBrojLika == 3)
                        {
                            makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 8,false);
                        }

                        AnimateButton(GameObject.Find(rez));
                        voice.PlaySoundKlik();
                        PlayEfects(0);
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem8_m");
                    }
                    break;
                }
            // Same as elem7_m with item 9.
            case "elem9_m":
                {
                    if (rastojanjeElem < 0.5f)
                    {
                        if (redBrojLika == 0)
                        {
                            makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 9,false);
                        }
                        else if (redBrojLika == 1)
                        {
                            makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 9,false);
                        }
                        else if (redBrojLika == 2)
                        {
                            makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 9,false);
                        }
                        else if (redBrojLika == 3)
                        {
                            makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 9,false);
                        }

                        AnimateButton(GameObject.Find(rez));
                        voice.PlaySoundKlik();
                        PlayEfects(0);
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem9_m");
                    }
                    break;
                }
            // Same as elem7_m with item 10.
            case "elem10_m":
                {
                            if (rastojanjeElem < 0.5f)
                            {
                                if (redBrojLika == 0)
                                {
                                    makeUpTeksture[0].MakeUp(redBrojLika, makeUpDeo, 10, false);
                                }
                                else if (redBrojLika == 1)
                                {
                                    makeUpTeksture[1].MakeUp(redBrojLika, makeUpDeo, 10, false);
                                }
                                else if (redBrojLika == 2)
                                {
                                    makeUpTeksture[2].MakeUp(redBrojLika, makeUpDeo, 10, false);
                                }
                                else if (redBrojLika == 3)
                                {
                                    makeUpTeksture[3].MakeUp(redBrojLika, makeUpDeo, 10, false);
                                }

                                AnimateButton(GameObject.Find(rez));
                                voice.PlaySoundKlik();
                                PlayEfects(0);
                                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***elem10_m");
                            }
                    break;
                }
            // Switches to dress-up: starts the goDressUp move, sets isMakeUp to 0 and opens
            // category 0 through ClickButton1. ClickButton1 does nothing if the make-up move is
            // still running.
            case "btnDressUp":
                {
                    goDressUp = true;
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    Debug.Log("ide na dress up");
                    btnDressUp.SetActive(false);
                    btnMakeUp.SetActive(true);
                    isMakeUp = 0;

                    ClickButton1();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp");

                    break;
                }
            // Mirror of btnDressUp: goMakeUp, isMakeUp 1 and ClickButton9 (make-up part 1).
            // ClickButton9 is skipped while goDressUp is still set.
            case "btnMakeUp":
                {
                    goMakeUp = true;
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    isMakeUp = 1;
                    Debug.Log("ide na make up");
                    btnMakeUp.SetActive(false);
                    btnDressUp.SetActive(true);

                    ClickButton9();

                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp");

                    break;
                }
            // Shows or hides the ostliHolder panel and flips buttonsDole, which btnPozadina
            // depends on.
            case "btnMenu":
                {
                    AnimateButton(GameObject.Find(rez));
                    DugmiciDesnoAnimacija();
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMenu");
                    break;
                }
            // Leaves through PovratakNaGlavnu. Unlike Escape, it does not check
            // AD_tools2.reklamaUToku here, but Update already drops taps while an ad is running.
            case "btnHome":
                {                   
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    StartCoroutine(PovratakNaGlavnu());
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnHome");
                    break;
                }
            // Acts only when neither photo menu is open and the panel opened by btnMenu is showing
            // (buttonsDole is 1).
            case "btnPozadina":
                {
                    if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf && buttonsDole == 1)
                    {
                        menjajPozadinu.Promeni(false);
                        voice.PlaySoundKlik();
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnPozadina");
                    }
                    break;
                }
            // Opens the final screen and sets canShowAds to true, with no ad call here. btnFinish
            // instead shows an interstitial itself.
            case "btnSave":
                {
                    if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
                    {
                        Debug.Log("Screenshot");
                        canShowAds = true;
                        ZadnjiEkran.SetActive(true);
                        voice.PlaySoundKlik();
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnSave");
                    }
                    break;
                }
            // Opens MenuChoose, moves the button group up and hides the categories.
            // btnCloseMenuChoose and Escape undo all three.
            case "btnKamera":
                {
                    if (!MenuChoose.activeSelf && !menuSlikanje.activeSelf)
                    {
                        Debug.Log("Kamera");
                        MenuChoose.SetActive(true);
                        dugmiciSvi.transform.localPosition = new Vector3(0, 40, 0);
                        buttonsCategories.SetActive(false);
                        voice.PlaySoundKlik();
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnKamera");
                    }
                    break;
                }
            // Restores the layout that btnKamera changed. The message carries
            // "dugmeCloseMenuChoose", not the case name.
            case "btnCloseMenuChoose":
                {
                    MenuChoose.SetActive(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeCloseMenuChoose");

                    dugmiciSvi.transform.localPosition = new Vector3(0, -25, -3);
                    buttonsCategories.SetActive(true);


                    break;
                }
            // Hides the banner, then replaces MenuChoose with the photo menu and activates
            // slikanje. btnLoadPhoto does the same with ucitajSliku and leaves the banner alone.
            case "btnTakePhoto":
                {
                    AD_tools2.HideBanner();
                    AnimateButton(GameObject.Find(rez));
                    menuSlikanje.SetActive(true);
                    slikanje.SetActive(true);
                    MenuChoose.SetActive(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnTakePhoto");
                    break;
                }
            case "btnLoadPhoto":
                {
                    AnimateButton(GameObject.Find(rez));
                    menuSlikanje.SetActive(true);
                    ucitajSliku.SetActive(true);
                    MenuChoose.SetActive(false);
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnLoadPhoto");
                    break;
                }
            // Tapping a character starts its speech coroutine unless MenuChoose is open. The
            // message is sent in either case. Character2–Character4 work the same way with their
            // own coroutines.
            case "Character1":
                {
                    if (!MenuChoose.activeSelf)
                    {
                        StartCoroutine(DinahTalk());
                    }
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character1");
                    break;
                }
            case "Character2":
                {
                    if (!MenuChoose.activeSelf)
                    {
                        StartCoroutine(AriaTalk());
                    }
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character2");
                    break;
                }
            case "Character3":
                {
                    if (!MenuChoose.activeSelf)
                    {
                        StartCoroutine(PhilipTalk());
                    }
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character3");
                    break;
                }
            case "Character4":
                {
                    if (!MenuChoose.activeSelf)
                    {
                        StartCoroutine(Character4Talk());
                    }
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***Character4");
                    break;
                }
            // Dress-up items 1–6 follow the make-up flow. The differences: komadOdece (0–6) picks
            // both the tabel row and the Kupljen method, and the clothing sound plays instead of
            // the click.
            case "dugmeElem1":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 0] == 1 || !daLiJeOtkljucan) //provera da li je item otkljucan
                        {
                            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 1, false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za dugmeElem1");
                        }
                    }
                    else
                    {
                        // The method name is the komadOdece digit followed by the item digit. For
                        // example, komadOdece 4 here gives Kupljen40, and dugmeElem2–6 use last
                        // digits 1–5. A komadOdece outside 0–6 records nothing.
                        if (komadOdece == 0)
                        {
                            itemsScript.Kupljen00(redBrojLika);

                        }
                        else if (komadOdece == 1)
                        {
                            itemsScript.Kupljen10(redBrojLika);

                        }
                        else if (komadOdece == 2)
                        {
                            itemsScript.Kupljen20(redBrojLika);

                        }
                        else if (komadOdece == 3)
                        {
                            itemsScript.Kupljen30(redBrojLika);

                        }
                        else if (komadOdece == 4)
                        {
                            itemsScript.Kupljen40(redBrojLika);

                        }
                        else if (komadOdece == 5)
                        {
                            itemsScript.Kupljen50(redBrojLika);

                        }
                        else if (komadOdece == 6)
                        {
                            itemsScript.Kupljen60(redBrojLika);

                        }


                        // The item applies after the purchase is recorded, whichever branch ran.
                        dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 1,false);
                    }

                    voice.PlayPostaviOdecu();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem1");

                    break;
                }
            // Same flow as dugmeElem1 for item 2: tabel column 1 and Kupljen01–Kupljen61.
            case "dugmeElem2":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 1] == 1 || !daLiJeOtkljucan) //provera da li je item otkljucan
                        {
                            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 2, false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za dugmeElem2");
                        }
                    }
                    else
                    {
                        if (komadOdece == 0)
                        {
                            itemsScript.Kupljen01(redBrojLika);

                        }
                        else if (komadOdece == 1)
                        {
                            itemsScript.Kupljen11(redBrojLika);

                        }
                        else if (komadOdece == 2)
                        {
                            itemsScript.Kupljen21(redBrojLika);

                        }
                        else if (komadOdece == 3)
                        {
                            itemsScript.Kupljen31(redBrojLika);

                        }
                        else if (komadOdece == 4)
                        {
                            itemsScript.Kupljen41(redBrojLika);

                        }
                        else if (komadOdece == 5)
                        {
                            itemsScript.Kupljen51(redBrojLika);

                        }
                        else if (komadOdece == 6)
                        {
                            itemsScript.Kupljen61(redBrojLika);

                        }

                        dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 2,false);
                    }
                    voice.PlayPostaviOdecu();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem2");

                    break;
                }
            // Same flow for item 3: tabel column 2 and Kupljen02–Kupljen62.
            case "dugmeElem3":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 2] == 1 || !daLiJeOtkljucan) //provera da li je item otkljucan
                        {
                            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 3, false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za dugmeElem3");
                        }
                    }
                    else
                    {
                        if (komadOdece == 0)
                        {
                            itemsScript.Kupljen02(redBrojLika);

                        }
                        else if (komadOdece == 1)
                        {
                            itemsScript.Kupljen12(redBrojLika);

                        }
                        else if (komadOdece == 2)
                        {
                            itemsScript.Kupljen22(redBrojLika);

                        }
                        else if (komadOdece == 3)
                        {
                            itemsScript.Kupljen32(redBrojLika);

                        }
                        else if (komadOdece == 4)
                        {
                            itemsScript.Kupljen42(redBrojLika);

                        }
                        else if (komadOdece == 5)
                        {
                            itemsScript.Kupljen52(redBrojLika);

                        }
                        else if (komadOdece == 6)
                        {
                            itemsScript.Kupljen62(redBrojLika);

                        }

                        dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 3,false);
                    }
                    voice.PlayPostaviOdecu();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem3");
                    break;
                }
            // Same flow for item 4: tabel column 3 and Kupljen03–Kupljen63.
            case "dugmeElem4":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 3] == 1 || !daLiJeOtkljucan) //provera da li je item otkljucan
                        {
                            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 4, false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za dugmeElem4");
                        }
                    }
                    else
                    {
                        if (komadOdece == 0)
                        {
                            itemsScript.Kupljen03(redBrojLika);

                        }
                        else if (komadOdece == 1)
                        {
                            itemsScript.Kupljen13(redBrojLika);

                        }
                        else if (komadOdece == 2)
                        {
                            itemsScript.Kupljen23(redBrojLika);

                        }
                        else if (komadOdece == 3)
                        {
                            itemsScript.Kupljen33(redBrojLika);

                        }
                        else if (komadOdece == 4)
                        {
                            itemsScript.Kupljen43(redBrojLika);

                        }
                        else if (komadOdece == 5)
                        {
                            itemsScript.Kupljen53(redBrojLika);

                        }
                        else if (komadOdece == 6)
                        {
                            itemsScript.Kupljen63(redBrojLika);

                        }

                        dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 4,false);
                    }
                    voice.PlayPostaviOdecu();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem4");
                    break;
                }
            // Same flow for item 5: tabel column 4 and Kupljen04–Kupljen64.
            case "dugmeElem5":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 4] == 1 || !daLiJeOtkljucan) //provera da li je item otkljucan
                        {
                            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 5, false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za dugmeElem5");
                        }
                    }
                    else
                    {
                        if (komadOdece == 0)
                        {
                            itemsScript.Kupljen04(redBrojLika);

                        }
                        else if (komadOdece == 1)
                        {
                            itemsScript.Kupljen14(redBrojLika);

                        }
                        else if (komadOdece == 2)
                        {
                            itemsScript.Kupljen24(redBrojLika);

                        }
                        else if (komadOdece == 3)
                        {
                            itemsScript.Kupljen34(redBrojLika);

                        }
                        else if (komadOdece == 4)
                        {
                            itemsScript.Kupljen44(redBrojLika);

                        }
                        else if (komadOdece == 5)
                        {
                            itemsScript.Kupljen54(redBrojLika);

                        }
                        else if (komadOdece == 6)
                        {
                            itemsScript.Kupljen64(redBrojLika);

                        }
                        dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 5,false);

                    }
                    voice.PlayPostaviOdecu();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem5");
                    break;
                }
            // Same flow for item 6: tabel column 5 and Kupljen05–Kupljen65.
            case "dugmeElem6":
                {
                    if (firstClick)
                    {
                        if (ShopItemsScript.tabel[komadOdece, 5] == 1 || !daLiJeOtkljucan) //provera da li je item otkljucan
                        {
                            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 6, false);
                        }
                        else
                        {
                            ad_tools2.PrikaziRewardVideo();
                            isClicked = name;
                            Debug.Log("Prikazi reklamu za dugmeElem6");
                        }
                    }
                    else
                    {
                        if (komadOdece == 0)
                        {
                            itemsScript.Kupljen05(redBrojLika);

                        }
                        else if (komadOdece == 1)
                        {
                            itemsScript.Kupljen15(redBrojLika);

                        }
                        else if (komadOdece == 2)
                        {
                            itemsScript.Kupljen25(redBrojLika);

                        }
                        else if (komadOdece == 3)
                        {
                            itemsScript.Kupljen35(redBrojLika);

                        }
                        else if (komadOdece == 4)
                        {
                            itemsScript.Kupljen45(redBrojLika);

                        }
                        else if (komadOdece == 5)
                        {
                            itemsScript.Kupljen55(redBrojLika);

                        }
                        else if (komadOdece == 6)
                        {
                            itemsScript.Kupljen65(redBrojLika);

                        }

                        dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, komadOdece, 6,false);
                    }
                    voice.PlayPostaviOdecu();
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem6");
                    break;
                }
            // Dress-up items 7–10 have no lock check. Like make-up items 7–10 they depend on the
            // swipe distance, but they play the clothing sound and PlayEfects(1), which places the
            // effect by komadOdece.
            case "dugmeElem7":
                {
                    if (rastojanjeElem < 0.5)
                    {
                        if (redBrojLika == 0)
                        {
                            dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 7,false);
                        }
                        else if (redBrojLika == 1)
                        {
                            dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 7,false);
                        }
                        else if (redBrojLika == 2)
                        {
                            dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 7,false);
                        }
                        else if (redBrojLika == 3)
                        {
                            dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 7,false);
                        }
                        voice.PlayPostaviOdecu();
                        PlayEfects(1);
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem7");
                        AnimateButton(GameObject.Find(rez));
                    }
                    break;
                }
            // Same as dugmeElem7 with item 8.
            case "dugmeElem8":
                {
                    if (rastojanjeElem < 0.5)
                    {
                        if (redBrojLika == 0)
                        {
                            dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 8,false);
                        }
                        else if (redBrojLika == 1)
                        {
                            dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 8,false);
                        }
                        else if (redBrojLika == 2)
                        {
                            dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 8,false);
                        }
                        else if (redBrojLika == 3)
                        {
                            dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 8,false);
                        }
                        voice.PlayPostaviOdecu();
                        PlayEfects(1);
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem8");
                        AnimateButton(GameObject.Find(rez));
                    }
                    break;
                }
            // Same as dugmeElem7 with item 9.
            case "dugmeElem9":
                {
                    if (rastojanjeElem < 0.5)
                    {
                        if (redBrojLika == 0)
                        {
                            dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 9,false);
                        }
                        else if (redBrojLika == 1)
                        {
                            dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 9,false);
                        }
                        else if (redBrojLika == 2)
                        {
                            dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 9,false);
                        }
                        else if (redBrojLika == 3)
                        {
                            dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 9,false);
                        }
                        voice.PlayPostaviOdecu();
                        PlayEfects(1);
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem9");
                        AnimateButton(GameObject.Find(rez));
                    }
                    break;
                }
            // Same as dugmeElem7 with item 10.
            case "dugmeElem10":
                {
                            if (rastojanjeElem < 0.5)
                            {
                                if (redBrojLika == 0)
                                {
                                    dressUpTeksture[0].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                                }
                                else if (redBrojLika == 1)
                                {
                                    dressUpTeksture[1].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                                }
                                else if (redBrojLika == 2)
                                {
                                    dressUpTeksture[2].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                                }
                                else if (redBrojLika == 3)
                                {
                                    dressUpTeksture[3].PromeniOdecu(redBrojLika, komadOdece, 10, false);
                                }
                                voice.PlayPostaviOdecu();
                                PlayEfects(1);
                                buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***dugmeElem10");
                                AnimateButton(GameObject.Find(rez));
                            }
                    break;
                }
            // Sets the camera's local x back to 0 and closes the shop. Escape does the same.
            case "btnCloseShopDialogSP":
                {
                    Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                    shopDialog.SetActive(false);
                    buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnCloseShopDialogSP");
                    break;
                }

            // Lowers or raises the music, sound and about buttons through DugmiciLevoAnimacija. No
            // message is sent.
            case "btnSettings":
                {
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    DugmiciLevoAnimacija();
                    break;
                }
            // Starts Shuffle, which randomises every part over about 1.5 s.
            case "btnShuffle":
                {
                    AnimateButton(GameObject.Find(rez));
                    voice.PlaySoundKlik();
                    StartCoroutine(Shuffle());
                    break;
                }
            // Sets camera x back to 0 and size back to 14, then closes the dialog and shows the
            // categories, as Escape does.
            case "btnCloseMoreGames":
                {
                    Camera.main.transform.localPosition = new Vector3(0, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                    Camera.main.orthographicSize = 14;
                    voice.PlaySoundKlik();
                    moreGamesDialog.SetActive(false);
                    buttonsCategories.SetActive(true);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            // Background buttons 1–6 map directly to SetBackground(1–6). ClickElement1–6 reach
            // these cases in background mode.
            case "btnPoz1":
                {
                    voice.PlaySoundKlik();
                    menjajPozadinu.SetBackground(1);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnPoz2":
                {
                    voice.PlaySoundKlik();
                    menjajPozadinu.SetBackground(2);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnPoz3":
                {
                    voice.PlaySoundKlik();
                    menjajPozadinu.SetBackground(3);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnPoz4":
                {
                    voice.PlaySoundKlik();
                    menjajPozadinu.SetBackground(4);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnPoz5":
                {
                    voice.PlaySoundKlik();
                    menjajPozadinu.SetBackground(5);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnPoz6":
                {
                    voice.PlaySoundKlik();
                    menjajPozadinu.SetBackground(6);
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            // Both music buttons call the same toggle, and MusicControl picks the direction from
            // PlayerPrefs. Only this ON case sends a message.
            case "btnMusicON":
                {
                    AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic"));
                    voice.PlaySoundKlik();
                    MusicControl();
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnMusicOFF":
                {
                    AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnMusic"));
                    voice.PlaySoundKlik();
                    MusicControl();
                    break;
                }
            // Sound buttons work like the music pair. Only this ON case sends a message.
            case "btnSoundON":
                {
                    AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound"));
                    voice.PlaySoundKlik();
                    SoundControl();
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    break;
                }
            case "btnSoundOFF":
                {
                    AnimateButton(GameObject.Find("MainScena/Buttons/DugmiciDesno/btnSound"));
                    voice.PlaySoundKlik();
                    SoundControl();
                    break;
                }
            // If OpenURL throws, the catch logs and returns from ButtonClickEvent, so neither the
            // message nor the click sound follows.
            case "btnMoreGames":
                {
                    try
                    {
                        Application.OpenURL(GlavnaBiranje.linkMoreGames);

                    }
                    catch
                    {
                        Debug.LogError("Greska more games");
                        return;
                    }
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***" + rez);
                    voice.PlaySoundKlik();
                    break;
                }
            // Opens the about dialog. The message is sent before the button animation.
            case "btnAbout":
                {
                    voice.PlaySoundKlik();
                    buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranje***btnAbout");
                    AnimateButton(GameObject.Find(rez));
                    aboutDialog.SetActive(true);
                    break;
                }
            // Sets camera y to 0, keeping x and z, then closes the dialog.
            case "btnCloseAbout":
                {
                    voice.PlaySoundKlik();
                    Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, 0, Camera.main.transform.localPosition.z);
                    aboutDialog.SetActive(false);
                    break;
                }
            // Stops any coroutine started under the name "HideElements". Then, if no photo menu is
            // open, it shows the "GameOver_A" interstitial, clears canShowAds and opens the final
            // screen, sending the same "btnSave" message that btnSave sends.
            case "btnFinish":
                {
                    StopCoroutine("HideElements");

                if ((!MenuChoose.activeSelf) && (!menuSlikanje.activeSelf))
                {
                        voice.PlaySoundKlik();
                        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnSave");
                        Debug.Log("------> REKLAMA NA BUTTON FINISH");
                        AD_tools2.showInterstitial("GameOver_A");
                        canShowAds = false;
                        ZadnjiEkran.SetActive(true);
                }
                break;
                }
        }
    }

    /// <summary>
    /// Closes the dialog passed in and reports it as a shop "Cancel".
    /// </summary>
    public void CloseDialogEvent(GameObject obj)
    {
        buttonKomunikacija.SendMessage("ButtonClick", "ScenaBiranjeShop***Cancel");
        voice.PlaySoundKlik();
        obj.SetActive(false);
    }

    #region btnSite
    /// <summary>
    /// If OpenURL throws, the error is logged and the method returns before sending the message.
    /// </summary>
    public void btnSite()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkSite);
        }
        catch
        {
            Debug.LogError("Greska prilikom otvaranja sajta");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkSite");
    }
    #endregion

    #region btnFacebook
    /// <summary>
    /// Hands the link to komunikacija's FaceLike handler instead of opening it here.
    /// </summary>
    public void btnFacebook()
    {
        string link = GlavnaBiranje.linkFB;
        komunikacija.SendMessage("FaceLike", link);
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkFacebook");
	
    }
    #endregion

    #region btnGooglePlay
    /// <summary>
    /// Opens the same link as the btnMoreGames case, with its own message and error text.
    /// </summary>
    public void btnGooglePlay()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkMoreGames);
        }
        catch
        {
            Debug.LogError("Greska google play.");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkGooglePlay");
    }
    #endregion

    #region btnRateUs
    /// <summary>
    /// Same pattern as btnSite, using the linkRateUs link.
    /// </summary>
    public void btnRateUs()
    {
        try
        {
            Application.OpenURL(GlavnaBiranje.linkRateUs);
        }
        catch
        {
            Debug.LogError("Greska rate us");
            return;
        }
        buttonKomunikacija.SendMessage("ButtonClick", "about***linkGoogle+");
    }
    #endregion
    #region  MusicControl
    /// <summary>
    /// Toggle stored under PlayerPrefs key "zvuk". A stored 0, or no key at all, turns music on and
    /// stores 1. A stored 1 turns it off and stores 0. Example: on a fresh install the first call
    /// turns music on (key 1) and the second turns it off (key 0).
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
            music = true;
        }
        else
        {
            music = false;
        }
        Debug.Log("#zvukTmp" + tmpZvuk);
        if (music)
        {
            musicON.SetActive(true);
            musicOFF.SetActive(false);
            backMusic.SetActive(true);
            backMusic.GetComponent<AudioSource>().enabled = true;
            zvuk = 1;
        }
        else
        {
            musicOFF.SetActive(true);
            musicON.SetActive(false);
            backMusic.SetActive(false);
            // Turning music off also stops the background's own sound through menjajPozadinu.
            menjajPozadinu.UgasiZvukPozadine();
            zvuk = 0;
        }
        PlayerPrefs.SetInt("zvuk", zvuk);
    }

    #endregion

    #region SoundControl
    /// <summary>
    /// The same toggle under key "sound". It only switches the soundON and soundOFF indicators; no
    /// AudioSource is touched here.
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
            sound = true;
        }
        else
        {
            sound = false;
        }
        Debug.Log("#soundTmp" + tmpSound);
        if (sound)
        {
            soundON.SetActive(true);
            soundOFF.SetActive(false);
            zvuk = 1;
        }
        else
        {
            soundON.SetActive(false);
            soundOFF.SetActive(true);
            zvuk = 0;
        }
        PlayerPrefs.SetInt("sound", zvuk);
    }
    #endregion

    /// <summary>
    /// Sends "dole" or "gore" to the Animators of the music, sound and about buttons under
    /// DugmiciDesno and flips isButtonsDown. Each of the three objects must exist with an Animator.
    /// </summary>
    private void DugmiciLevoAnimacija()
    {
        string name_dugMusic = "MainScena/Buttons/DugmiciDesno/btnMusic";
        string name_dugSound = "MainScena/Buttons/DugmiciDesno/btnSound";
        string name_dugAbout = "MainScena/Buttons/DugmiciDesno/btnAbout";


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
    /// index 0 places a make-up effect, keyed by makeUpDeo; index 1 places a dress-up effect, keyed
    /// by komadOdece. Each character has its own position table. Example: redBrojLika 1, index 1,
    /// komadOdece 5 gives (0.8, -4.3). With index 0 and makeUpDeo 0 no branch matches, and nothing
    /// plays.
    /// </summary>
    void PlayEfects(int index)
    {
        if (redBrojLika == 0)
        {
            // The two-argument Vector3 constructor sets z to 0.
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();

            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.16f, -4.95f);
                efekti.Play();

            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0.24f, 1.45f);
                efekti.Play();

            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0);
                efekti.Play();

            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
        }
        else if (redBrojLika == 1)
        {
            // Character 1's positions, in the same branch order as character 0.
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();

            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();

            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();

            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.35f, -4.95f);
                efekti.Play();

            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.4f, 2.1f);
                efekti.Play();

            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0);
                efekti.Play();

            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
        }
        else if (redBrojLika == 2)
        {
            // Character 2 uses character 0's spot for make-up part 2 and a separate one for parts
            // 3–5.
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.11f, -2.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.74f, -1.4f);
                efekti.Play();

            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.74f, -1.4f);
                efekti.Play();

            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.74f, -1.4f);
                efekti.Play();

            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.85f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.16f, -4.95f);
                efekti.Play();

            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.5f, 1.93f);
                efekti.Play();

            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0);
                efekti.Play();

            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
        }
        else if (redBrojLika == 3)
        {
            // Character 3 uses the same positions as character 1.
            if (makeUpDeo == 2 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();
            }
            else if (makeUpDeo == 3 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();

            }
            else if (makeUpDeo == 4 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();

            }
            else if (makeUpDeo == 5 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.45f, -1.5f);
                efekti.Play();

            }
            else if (komadOdece == 5 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();

            }
            else if (makeUpDeo == 1 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(0.8f, -4.30f);
                efekti.Play();
            }
            else if (makeUpDeo == 6 && index == 0)
            {
                efekti.transform.localPosition = new Vector3(-0.35f, -4.95f);
                efekti.Play();

            }
            else if (komadOdece == 0 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.4f, 2.1f);
                efekti.Play();

            }
            else if (komadOdece == 1 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 3 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(0, 3f);
                efekti.Play();

            }
            else if (komadOdece == 2 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.05f, 0);
                efekti.Play();

            }
            else if (komadOdece == 4 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
            else if (komadOdece == 6 && index == 1)
            {
                efekti.transform.localPosition = new Vector3(-0.02f, -7.43f);
                efekti.Play();

            }
        }
    }

    /// <summary>
    /// Looks up Button1–Button15 of the category list again on every call. A missing one is stored
    /// as null, and SetButtonState then throws on it.
    /// </summary>
    GameObject[] ButtonsCategories()
    {
        GameObject[] category = new GameObject[15];

        for (int i = 0; i < 15; i++)
        {
            category[i] = GameObject.Find("Canvas/Panel/Scroll View/ContentPanel/Button" + (i + 1));
        }
        return category;
    }

    /// <summary>
    /// Clears the current character's selections on both texture scripts before a new category
    /// opens.
    /// </summary>
    void ResetAktivnihDugmica()
    {
        dressUpTeksture[redBrojLika].ResetButtons(11);
        makeUpTeksture[redBrojLika].ResetButtons(11);
     
    }

    /// <summary>
    /// num is a slot 0–14 in the category list, not the category number. For example, ClickButton6
    /// passes 11 and ClickButton8 passes 13. Any other num leaves all fifteen buttons normal.
    /// </summary>
    void SetButtonState(int num)
    {
        GameObject[] category = ButtonsCategories();
        for (int i = 0; i < 15; i++)
        {
            if (i == num)
            {
                category[i].GetComponent<UnityEngine.UI.Image>().sprite = imgActive;
            }
            else
            {
                category[i].GetComponent<UnityEngine.UI.Image>().sprite = imgNormal;
            }
        }
    }

    #region kliknuli smo element
    /// <summary>
    /// Item button 1 acts according to isDressUpButtons. In background mode it also gives
    /// dressUpTeksture[0] the zero-based choice, 0 here.
    /// </summary>
    public void ClickElement1()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem1", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem1_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz1",true);
            dressUpTeksture[0].SetClickBack(0);
        }
    }

    /// <summary>
    /// Item button 2; in background mode the choice is 1.
    /// </summary>
    public void ClickElement2()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem2", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem2_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz2", true);
            dressUpTeksture[0].SetClickBack(1);
        }
    }

    /// <summary>
    /// Item button 3; in background mode the choice is 2.
    /// </summary>
    public void ClickElement3()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem3", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem3_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz3",true);
            dressUpTeksture[0].SetClickBack(2);
        }
    }

    /// <summary>
    /// Item button 4; in background mode the choice is 3.
    /// </summary>
    public void ClickElement4()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem4", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem4_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz4",true);
            dressUpTeksture[0].SetClickBack(3);
        }
    }

    /// <summary>
    /// Item button 5; in background mode the choice is 4.
    /// </summary>
    public void ClickElement5()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem5", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem5_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz5", true);
            dressUpTeksture[0].SetClickBack(4);
        }
    }

    /// <summary>
    /// Item button 6; in background mode the choice is 5.
    /// </summary>
    public void ClickElement6()
    {
        if (isDressUpButtons == 0)
        {
            ButtonClickEvent("dugmeElem6", true);
        }
        else if (isDressUpButtons == 1)
        {
            ButtonClickEvent("elem6_m", true);
        }
        else
        {
            ButtonClickEvent("btnPoz6", true);
            dressUpTeksture[0].SetClickBack(5);
        }
    }
    #endregion

    #region kliknusi smo dress up button
    /// <summary>
    /// Dress-up category 0. It does nothing while goMakeUp is set. Otherwise it clears selections
    /// and starts the dress-up move. It highlights slot 0 only if that toggle is true, then flips
    /// the toggle, resets all others, sets komadOdece to 0 and loads the icons. Two presses in a
    /// row highlight once; the second restores the toggle.
    /// </summary>
    public void ClickButton1()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[0]) //provera pritisnuto dugme ili ne
            {
                SetButtonState(0);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 0)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[0] = !dressUpBtnStatus[0];
                makeUpBtnStatus[i] = true;
            }

            niziElem = true;
            komadOdece = 0;
            voice.PlaySoundKlik();
            // komadOdece must already be set here, because ShowIcons takes the icon folder from
            // it.
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp1");
        }
    }

    /// <summary>
    /// Dress-up category 1, slot 1, komadOdece 1; same flow as ClickButton1.
    /// </summary>
    public void ClickButton2()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[1])
            {
                SetButtonState(1);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 1)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[1] = !dressUpBtnStatus[1];
                makeUpBtnStatus[i] = true;
            }
            niziElem = true;
            komadOdece = 1;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp2");
        }
    }

    /// <summary>
    /// Dress-up category 2, slot 2, komadOdece 2.
    /// </summary>
    public void ClickButton3()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[2])
            {
                SetButtonState(2);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 2)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[2] = !dressUpBtnStatus[2];
                makeUpBtnStatus[i] = true;
            }

            niziElem = true;
            komadOdece = 2;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp3");
        }

    }

    /// <summary>
    /// Dress-up category 3, slot 3, komadOdece 3.
    /// </summary>
    public void ClickButton4()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[3])
            {
                SetButtonState(3);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 3)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[3] = !dressUpBtnStatus[3];
                makeUpBtnStatus[i] = true;
            }

            niziElem = true;
            komadOdece = 3;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp4");
        }
    }

    /// <summary>
    /// Dress-up category 4, slot 4, komadOdece 4.
    /// </summary>
    public void ClickButton5()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[4])
            {
                SetButtonState(4);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 4)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[4] = !dressUpBtnStatus[4];
                makeUpBtnStatus[i] = true;
            }

            niziElem = true;
            komadOdece = 4;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp5");
        }
    }

    /// <summary>
    /// Dress-up category 5, komadOdece 5, highlighted at slot 11.
    /// </summary>
    public void ClickButton6()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[5])
            {
                SetButtonState(11); // posle rearangiranja
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 5)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[5] = !dressUpBtnStatus[5];
                makeUpBtnStatus[i] = true;
            }

            niziElem = true;
            komadOdece = 5;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp6");
        }
    }

    /// <summary>
    /// Dress-up category 6, komadOdece 6, highlighted at slot 5.
    /// </summary>
    public void ClickButton7()
    {
        if (!goMakeUp)
        {
            isDressUpButtons = 0;


            ResetAktivnihDugmica();
            goDressUp = true;
            if (dressUpBtnStatus[6])
            {
                SetButtonState(5);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 6)
                    dressUpBtnStatus[i] = true;
                else
                    dressUpBtnStatus[6] = !dressUpBtnStatus[6];
                makeUpBtnStatus[i] = true;
            }

            niziElem = true;
            komadOdece = 6;
            voice.PlaySoundKlik();
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnDressUp7");
        }
    }
    #endregion

    #region kliknuli smo makeUp button
    /// <summary>
    /// Make-up part 0. It does nothing while goDressUp is set. It sets makeUpDeo to 0, starts the
    /// make-up move, highlights slot 13 if the toggle is true, flips it and resets the other
    /// toggles. It also sets komadOdece to 7 so that GetIconPath chooses a make-up folder.
    /// </summary>
    public void ClickButton8()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 0;
            goMakeUp = true;
            if (makeUpBtnStatus[0])
            {
                SetButtonState(13);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 0)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[0] = !makeUpBtnStatus[0];
                dressUpBtnStatus[i] = true;
            }
            komadOdece = 7;

            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp1");
        }
    }

    /// <summary>
    /// Make-up part 1: slot 6, komadOdece 8. The opening slide and btnMakeUp open this one.
    /// </summary>
    public void ClickButton9()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 1;
            goMakeUp = true;
            if (makeUpBtnStatus[1])
            {
                SetButtonState(6);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 1)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[1] = !makeUpBtnStatus[1];
                dressUpBtnStatus[i] = true;
            }

            komadOdece = 8;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp2");
        }
    }

    /// <summary>
    /// Make-up part 2: slot 7, komadOdece 9.
    /// </summary>
    public void ClickButton10()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 2;
            goMakeUp = true;
            if (makeUpBtnStatus[2])
            {
                SetButtonState(7);
                katanci.SetActive(true);
            }

            for (int i = 0; i < 7; i++)
            {
                if (i != 2)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[2] = !makeUpBtnStatus[2];
                dressUpBtnStatus[i] = true;
            }

            komadOdece = 9;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp3");
        }
    }

    /// <summary>
    /// Make-up part 3: slot 12, komadOdece 10.
    /// </summary>
    public void ClickButton11()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 3;
            goMakeUp = true;
            if (makeUpBtnStatus[3])
            {
                SetButtonState(12);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 3)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[3] = !makeUpBtnStatus[3];
                dressUpBtnStatus[i] = true;
            }

            komadOdece = 10;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp4");
        }
    }

    /// <summary>
    /// Make-up part 4: slot 8, komadOdece 11.
    /// </summary>
    public void ClickButton12()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 4;
            goMakeUp = true;
            if (makeUpBtnStatus[4])
            {
                SetButtonState(8);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 4)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[4] = !makeUpBtnStatus[4];
                dressUpBtnStatus[i] = true;
            }

            komadOdece = 11;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp5");
        }
    }

    /// <summary>
    /// Make-up part 5: slot 9, komadOdece 12.
    /// </summary>
    public void ClickButton13()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 5;
            goMakeUp = true;
            if (makeUpBtnStatus[5])
            {
                SetButtonState(9);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 5)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[5] = !makeUpBtnStatus[5];
                dressUpBtnStatus[i] = true;
            }
            komadOdece = 12;
            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp6");
        }
    }

    /// <summary>
    /// Make-up part 6: slot 10, komadOdece 13, the last entry of GetIconPath's table.
    /// </summary>
    public void ClickButton14()
    {
        if (!goDressUp)
        {
            isDressUpButtons = 1;


            ResetAktivnihDugmica();
            voice.PlaySoundKlik();
            makeUpDeo = 6;
            goMakeUp = true;
            if (makeUpBtnStatus[6])
            {
                SetButtonState(10);
                katanci.SetActive(true);
            }
            for (int i = 0; i < 7; i++)
            {
                if (i != 6)
                    makeUpBtnStatus[i] = true;
                else
                    makeUpBtnStatus[6] = !makeUpBtnStatus[6];
                dressUpBtnStatus[i] = true;
            }
            komadOdece = 13;

            ShowIcons(0);
            buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnMakeUp7");
        }
    }


    #endregion

    #region change bakcground

    /// <summary>
    /// Background mode: isDressUpButtons 2, selections cleared on character 0's dress-up script,
    /// slot 14 highlighted when btnPoz is true, and every category toggle reset. It then loads the
    /// background icons and calls itemsScript.RemoveLocks. Unlike the category buttons, it starts
    /// no mode move.
    /// </summary>
    public void ClickChangeBackground()
    {
        isDressUpButtons = 2;
        dressUpTeksture[0].ResetButtons(7);
        voice.PlaySoundKlik();
        if (btnPoz)
        {
            SetButtonState(14);
        }
        btnPoz = !btnPoz;
        for (int i = 0; i < 7; i++)
        {
            dressUpBtnStatus[i] = true;
            makeUpBtnStatus[i] = true;
        }


        ShowIcons(1);

        itemsScript.RemoveLocks();
        buttonKomunikacija.SendMessage("ButtonClick", "Scenaplay***btnPozadina");
    }

    #endregion

    #region prica

    /// <summary>
    /// Starts the speech, then waits for the clip length minus 0.5 s; nothing happens after the
    /// wait. "Scena1/Character1" must exist with an AudioSource that has a clip.
    /// </summary>
    IEnumerator DinahTalk()
    {
        voice.DinahPrica();

        AudioSource audioSourceDinah = GameObject.Find("Scena1/Character1").GetComponent<AudioSource>();

        yield return new WaitForSeconds(audioSourceDinah.clip.length - 0.5f);
    }

    /// <summary>
    /// Same as DinahTalk, using "Scena2/Character2".
    /// </summary>
    IEnumerator AriaTalk()
    {
        voice.AriaPrica();

        AudioSource audioSourceAria = GameObject.Find("Scena2/Character2").GetComponent<AudioSource>();

        yield return new WaitForSeconds(audioSourceAria.clip.length - 0.5f);
    }

    /// <summary>
    /// Same as DinahTalk, using "Scena3/Character3".
    /// </summary>
    IEnumerator PhilipTalk()
    {
        voice.PhilipPrica();

        AudioSource audioSourcePhilip = GameObject.Find("Scena3/Character3").GetComponent<AudioSource>();

        yield return new WaitForSeconds(audioSourcePhilip.clip.length - 0.5f);
    }

    /// <summary>
    /// Same as DinahTalk, using "Scena4/Character4".
    /// </summary>
    IEnumerator Character4Talk()
    {
        voice.Character4Prica();

        AudioSource audioSourceCharacter4 = GameObject.Find("Scena4/Character4").GetComponent<AudioSource>();

        yield return new WaitForSeconds(audioSourceCharacter4.clip.length - 0.5f);
    }

    #endregion

    void KontrolaPricanja(bool active)
    {

    }

    /// <summary>
    /// Frees unused assets, waits 1 s, hides the button panel if it is showing, and loads the
    /// "Loading" scene.
    /// </summary>
    IEnumerator PovratakNaGlavnu()
    {
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(1);
        DugmiciDesnoReset();
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Fills Image1–Image6 under Canvas/Panel/Elementi with sprites 0–5 from a Resources folder:
    /// the current category's folder for index 0, and "Ikone/Pozadine" for any other index. A
    /// missing image is skipped. A folder with fewer sprites throws inside the try, and the error
    /// is only logged.
    /// </summary>
    void ShowIcons(int index)
    {
        string path = string.Empty;
        GameObject[] objImages = new GameObject[6];

        if (index == 0)
        {
            path = "Canvas/Panel/Elementi/";
            string tmpPath = GetIconPath();
            for (int i = 0; i < 6; i++)
            {
                objImages[i] = GameObject.Find(path + "Button" + (i + 1) + "/Image" + (i + 1));
                if (objImages[i])
                {
                    try
                    {
                        // LoadAll runs once per image inside the loop. Sprite i is whichever comes
                        // i-th in the array it returns.
                        Sprite[] icons = Resources.LoadAll<Sprite>(tmpPath);
                        objImages[i].GetComponent<UnityEngine.UI.Image>().sprite = icons[i];
                    }
                    catch
                    {
                        Debug.LogError("Greska prilikom postavljanja ikonica.");
                    }

                }
            }
            // Called only after item icons are set, never after background icons.
            itemsScript.CheckIsUnlock(redBrojLika);

        }
        else
        {
            path = "Canvas/Panel/Elementi/";
            string tmpPath = "Ikone/Pozadine";
            for (int i = 0; i < 6; i++)
            {
                objImages[i] = GameObject.Find(path + "Button" + (i + 1) + "/Image" + (i + 1));
                if (objImages[i])
                {
                    try
                    {
                        Sprite[] icons = Resources.LoadAll<Sprite>(tmpPath);
                        objImages[i].GetComponent<UnityEngine.UI.Image>().sprite = icons[i];
                    }
                    catch
                    {
                        Debug.LogError("Greska prilikom postavljanja ikonica pozadine.");
                    }

                }
            }
        }

    }

    /// <summary>
    /// Maps komadOdece 0–13 to a folder name. For example, redBrojLika 2 and komadOdece 10 give
    /// "Ikone/Character2/Trepavice". Any value outside 0–13 throws IndexOutOfRangeException.
    /// </summary>
    string GetIconPath()
    {
        //tablica ikona
        string[] iconPath = { "Ukrasi za kosu", "Majice",
                       "Suknje", "Plast", "Cipele", "Narukvice", "Dodaci",
                       "Usi", "Rukavice", "Oci", "Trepavice", "Usne",
                       "Facepaint", "Ogrlice"};

        return "Ikone/Character" + redBrojLika + "/" + iconPath[komadOdece];
    }

    /// <summary>
    /// Same toggle as DugmiciLevoAnimacija, for the three buttons under MenuChoose, tracked by the
    /// static settingsDole.
    /// </summary>
    private void DugmiciSettingsAnimacija()
    {
        string name_dugSounds = "MenuChoose/Dugmici/DugmiciDesno/btnSounds";
        string name_dugLike = "MenuChoose/Dugmici/DugmiciDesno/btnLike";
        string name_dugAbout = "MenuChoose/Dugmici/DugmiciDesno/btnAbout";

        GameObject dugSounds = GameObject.Find(name_dugSounds);
        GameObject dugLike = GameObject.Find(name_dugLike);
        GameObject dugAbout = GameObject.Find(name_dugAbout);


        if (settingsDole == 0)
        {
            dugSounds.GetComponent<Animator>().SetTrigger("dole");
            dugLike.GetComponent<Animator>().SetTrigger("dole");
            dugAbout.GetComponent<Animator>().SetTrigger("dole");
            settingsDole = 1;
        }
        else
        {
            dugSounds.GetComponent<Animator>().SetTrigger("gore");
            dugLike.GetComponent<Animator>().SetTrigger("gore");
            dugAbout.GetComponent<Animator>().SetTrigger("gore");
            settingsDole = 0;
        }
    }


    /// <summary>
    /// Sends "show" when buttonsDole is 0 and "hide" when it is 1, then flips it. The flag and the
    /// Animator stay in step only if nothing else triggers this holder.
    /// </summary>
    private void DugmiciDesnoAnimacija()
    {
        string name_btnsHolder = "MainScena/Buttons/btnDesno/ostliHolder";
        GameObject btnsHolder = GameObject.Find(name_btnsHolder);
        if (buttonsDole == 0)
        {
            btnsHolder.GetComponent<Animator>().SetTrigger("show");
            buttonsDole = 1;
        }
        else
        {
            btnsHolder.GetComponent<Animator>().SetTrigger("hide");
            buttonsDole = 0;
        }
    }

    /// <summary>
    /// Sends "hide" only if the panel is showing, so leaving with a closed panel sends no trigger.
    /// </summary>
    private void DugmiciDesnoReset()
    {
        string name_btnsHolder = "MainScena/Buttons/btnDesno/ostliHolder";
        GameObject btnsHolder = GameObject.Find(name_btnsHolder);
        if (buttonsDole == 1)
        {
            btnsHolder.GetComponent<Animator>().SetTrigger("hide");
            buttonsDole = 0;
        }
    }

    /// <summary>
    /// Random.Range(int, int) excludes its upper bound, so each of the seven parts gets a variant
    /// from 1 to 6. For parts i = 0–6, make-up and clothing get the same variant, 0.1 s apart. The
    /// background changes at the end: 15 waits, about 1.5 s in all.
    /// </summary>
    IEnumerator Shuffle()
    {
        efekti.Play();
        int[] random = new int[7];
        for (int i = 0; i < 7; i++)
        {
            random[i] = UnityEngine.Random.Range(1, 7);
        }

        for (int i = 0; i < 7; i++)
        {
            makeUpTeksture[redBrojLika].MakeUp(redBrojLika, i, random[i],true);
            yield return new WaitForSeconds(0.1f);
            dressUpTeksture[redBrojLika].PromeniOdecu(redBrojLika, i, random[i],true);
            yield return new WaitForSeconds(0.1f);
        }
        menjajPozadinu.Promeni(true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// The character gets its photo pose at once. The photo menu and slikanje open 0.1 s later.
    /// </summary>
    IEnumerator StartPhotoSeassion()
    {
        vilaPlay.transform.localPosition = new Vector3(0, 2, -3);
        vilaPlay.transform.localScale = new Vector3(2, 2, 1);
        yield return new WaitForSeconds(0.1f);
        menuSlikanje.SetActive(true);
        slikanje.SetActive(true);

    }

    /// <summary>
    /// Plays the legacy Animation clip "DugmeAnim": at speed 1 for names that contain "btn", at
    /// 0.75 for names that contain lowercase "elem". Contains is case-sensitive. A name that
    /// matches both plays twice, and the second call leaves the speed at 0.75.
    /// </summary>
    void AnimateButton(GameObject btn)
    {
        if (btn.name.Contains("btn"))
        {
            btn.animation["DugmeAnim"].speed = 1;
            btn.animation.Play("DugmeAnim");
        }
        if (btn.name.Contains("elem"))
        {
            btn.animation["DugmeAnim"].speed = 0.75f;
            btn.animation.Play("DugmeAnim");
        }
        
    }

    /// <summary>
    /// Plays "DugmeAnim2" at speed 0.75 for names that contain capital "Elem".
    /// </summary>
    void AnimateButtonManji(GameObject btn)
    {
        if (btn.name.Contains("Elem"))
        {
            btn.animation["DugmeAnim2"].speed = 0.75f;
            btn.animation.Play("DugmeAnim2");
        }
        
    }

    /// <summary>
    /// Casts a ray from the main camera through the screen point, up to 30 units, and returns the
    /// name of the first hit transform, or an empty string if nothing is hit. Update calls it twice
    /// per release and goes on only when the two names match.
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
    
}
