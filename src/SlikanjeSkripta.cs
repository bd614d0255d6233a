/*
 * Runs the live camera screen for taking a photo of the chosen character. OnEnable picks the
 * character object and collider by ButtonManager.redBrojLika and starts StartCamera, which opens a
 * WebCamTexture on Slika and sizes SlikaPrava to the feed's aspect. Update turns press-and-release
 * taps on named colliders into Take, Retake, Done, Cancel and camera-switch actions, sharing
 * KameraAktivna and TeksturaKamera with the coroutines. Done ends in ZavshiSlikanje, while Escape
 * and Cancel end in Reset or, when ButtonManager.isMakeUp is 2, in a reload of the Loading scene.
 */
using UnityEngine;
using System.Collections;

public class SlikanjeSkripta : MonoBehaviour {
	//Public
	public GameObject buttonKomunikacija,Glavna,Zatamni,SlikaPrava,Dugmici, ZadnjiMeni,SlicicaTake,SlicicaRetake,btnDone, 
		SlikaGame,SwitchCameraDugme, mainCamera;
	public Material Slika;
    public Voice sounds;
    
	//Private
	private bool KameraAktivna;
	private WebCamTexture TeksturaKamera;
	/// <summary>
	/// Index into WebCamTexture.devices; btnFrontKamera flips it between 0 and 1 and StartCamera
	/// reads it.
	/// </summary>
	private int red_brojKamere=0;
    public string deviceName;
    public Collider collider1, collider2, collider3, collider4;
    public GameObject scena1, scena2, scena3, scena4;
	private float myAspect;
	public TextMesh test;
    private GameObject character;
    private Collider mainCollider;
	/// <summary>
	/// Name of the collider hit on mouse-down, compared with the hit on mouse-up so a button acts
	/// only when pressed and released on the same object.
	/// </summary>
	private string rez = string.Empty;
	private string tekstWidth = string.Empty;
	private string tekstHeight=string.Empty;
	private string camWidth=string.Empty;
	private string camHeight=string.Empty;
	int br;
	public GameObject buttonsCategories, maskBackground, menuSlikanje;
	
	/// <summary>
	/// Chooses scenaN and colliderN for ButtonManager.redBrojLika 0 to 3 and disables that collider
	/// for the whole photo screen; Reset or ZavshiSlikanje turns it back on.
	/// </summary>
	void OnEnable(){
		br=ButtonManager.redBrojLika;
		Debug.Log("*SLIKANJE*"+br);
		if( br == 0 ){
			character = scena1;
			mainCollider = collider1;
		} else if( br == 1 ){
			character = scena2;
			mainCollider = collider2;
		} else if( br == 2 ){
			character = scena3;
			mainCollider = collider3;
		} else if( br ==3 ){
			character = scena4;
			mainCollider = collider4;
		}
		mainCollider.enabled = false;
		SlicicaTake.SetActive(true);
		SlicicaRetake.SetActive(false);
		btnDone.SetActive(false);
		Zatamni.SetActive(true);
		// StartCoroutine runs StartCamera at once up to its first yield, so Zatamni is switched
		// off again within this call.
		StartCoroutine(StartCamera());
		
	}
	
	/// <summary>
	/// Hides the category UI, moves Dugmici forward to z -30 (Reset puts it back at -3), opens the
	/// selected camera and then fits SlikaPrava to the real frame aspect.
	/// </summary>
	IEnumerator StartCamera(){
		Zatamni.SetActive(false);
		buttonsCategories.SetActive(false);
		maskBackground.SetActive(false);
		Dugmici.transform.localPosition = new Vector3(0,-25,-30);
   		Resources.UnloadUnusedAssets();
		var devices = WebCamTexture.devices;
        try
        {
		    Resources.UnloadUnusedAssets();
            if (WebCamTexture.devices!=null){
                deviceName = devices[red_brojKamere].name;
			}
            // With only one camera there is nothing to switch to, so the switch button is hidden.
            if (devices.Length < 2){
                SwitchCameraDugme.SetActive(false);
			}
            //start camera
			// put the largest size you want to capture
            int width, height;
            // The requested size follows the screen: below 1600 pixels wide the full resolution,
            // otherwise 65 percent of it, e.g. 1920x1080 becomes 1248x702.
            if (Screen.currentResolution.width<1600)
            {
                width = Screen.currentResolution.width;
                height =Screen.currentResolution.height;
			}
            else
            {
                width = (int)(Screen.currentResolution.width*0.65);
                height = (int)(Screen.currentResolution.height*0.65);
            }
            Debug.Log("Sirina: " + width + " Visina: " + height);
            TeksturaKamera = new WebCamTexture(deviceName, width, height);
		
			camHeight = ""+TeksturaKamera.height;
			camWidth = ""+TeksturaKamera.width;
			tekstWidth=""+width;
			tekstHeight=""+height;

			SlikaGame.SetActive (true);
			TeksturaKamera.Play();
			KameraAktivna=true;
			Slika.mainTexture = TeksturaKamera;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
            yield break;
        }
		
		// Polls until the texture reports a height of at least 50, so myAspect comes from a real
		// frame size rather than the texture's initial one.
		while(TeksturaKamera.height<50){
			yield return null;
			yield return null;
		}
		
		// Example: a 1280x720 feed gives 1.78, so SlikaPrava gets x scale 39.1 and y 22 after the
		// 270-degree turn; a front-facing camera uses -39.1, mirroring the image.
		myAspect = (float)TeksturaKamera.width/ TeksturaKamera.height;
		
		if(devices[red_brojKamere].isFrontFacing) {
			SlikaPrava.transform.localRotation=Quaternion.Euler(0,0,270);
			SlikaPrava.transform.localScale=new Vector3 (-22*myAspect,22,SlikaPrava.transform.localScale.z);
			
		} else {
			SlikaPrava.transform.localRotation=Quaternion.Euler(0,0,270);
			SlikaPrava.transform.localScale=new Vector3 (22*myAspect,22,SlikaPrava.transform.localScale.z);
}
		
	}
	
	/// <summary>
	/// Finishing path for btnDone: stops the feed if still live, restores the Take icons and the
	/// character collider, shows ZadnjiMeni and hides this screen, its menu and its parent.
	/// </summary>
	IEnumerator ZavshiSlikanje(){
		Debug.Log("***********Usao u zavrsi slikanje slikanjeskripta");
		if (KameraAktivna){
			KameraAktivna=false;
			TeksturaKamera.Stop();
		}
		SlicicaTake.SetActive(true);
		SlicicaRetake.SetActive(false);
		btnDone.SetActive(false);
		Debug.Log("Stopira kameru");
		mainCollider.enabled = true;
		ZadnjiMeni.SetActive(true);
		gameObject.SetActive(false);
		menuSlikanje.SetActive(false);
		transform.parent.gameObject.SetActive(false);
		
		Zatamni.SetActive(false);
		yield return null;
		Debug.Log("*******************Zavrsio slikanje slikanjeskripta");
		
	}
	
	void Update(){
		// Escape stops a live feed and reports it through buttonKomunikacija, then leaves the
		// screen the same way as btnCancelSlike.
		if(Input.GetKeyUp(KeyCode.Escape) && gameObject.activeSelf){
			if (KameraAktivna){
				KameraAktivna=false;
				TeksturaKamera.Stop();
				buttonKomunikacija.SendMessage("ButtonClick","kamera***escape");
			}
			if( ButtonManager.isMakeUp != 2){
				Reset();
			} else {
				StartCoroutine(NaPocetak());
			}
			Debug.Log("Slikanje ekran reset 1");
		}
		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
        	if (rez!= string.Empty  && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez));
            }
        }
        // Release acts only when a press set rez and the release ray hits that same name again;
        // both press and release play the button animation.
        if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni"){
			AnimateButton(GameObject.Find(rez));
            string tmpRez = RaycastFunct(Input.mousePosition);
            if (rez == tmpRez){
					    	// btnTake is a toggle: with the feed live it stops it and shows Retake
					    	// and Done; with it stopped it restores the Take icons and restarts
					    	// the camera.
					    	if (tmpRez == "btnTake")
                     	  {
                            if (KameraAktivna){
								TeksturaKamera.Stop();
								KameraAktivna=false;		                                
								SlicicaTake.SetActive(false);
								SlicicaRetake.SetActive(true);
								btnDone.SetActive(true);
                                sounds.PlaySoundKamera();
							    buttonKomunikacija.SendMessage("ButtonClick","kamera***btnSlikaj");
							}else{
								SlicicaTake.SetActive(true);
								SlicicaRetake.SetActive(false);
								btnDone.SetActive(false);
                                sounds.PlaySoundKamera();
								StartCoroutine(StartCamera());
                            }
  						}
  						else if (tmpRez == "btnRetake"){
								if (KameraAktivna){
									TeksturaKamera.Stop();
									KameraAktivna=false;
									SlicicaTake.SetActive(false);
									SlicicaRetake.SetActive(true);
									btnDone.SetActive(true);
                                    sounds.PlaySoundKamera();
									buttonKomunikacija.SendMessage("ButtonClick","kamera***btnRetake");
									
								} else{
									buttonKomunikacija.SendMessage("ButtonClick","kamera***btnRetake");
									SlicicaTake.SetActive(true);
									SlicicaRetake.SetActive(false);
									btnDone.SetActive(false);
                                    sounds.PlaySoundKamera();
									StartCoroutine(StartCamera());
                                }
						}
						else if (tmpRez == "btnDone"){
							buttonKomunikacija.SendMessage("ButtonClick","kamera***btnDone");
							StartCoroutine(ZavshiSlikanje());
				        }
				        else if (tmpRez == "btnCancelSlike"){
							if (KameraAktivna){
								KameraAktivna=false;
								TeksturaKamera.Stop();
                                sounds.PlaySoundKlik();
								buttonKomunikacija.SendMessage("ButtonClick","kamera***btnCancelSlike");
							}
							if( ButtonManager.isMakeUp != 2){
								Reset();
                            } else {
								StartCoroutine(NaPocetak());
							}
							Debug.Log("Slikanje ekran reset 2");
						}
						else if (tmpRez == "btnFrontKamera"){	
							TeksturaKamera.Stop();
                            sounds.PlaySoundKlik();
                            if (red_brojKamere == 0){
                                red_brojKamere = 1;
                            }
							else{
							  red_brojKamere = 0;
							}
                            buttonKomunikacija.SendMessage("ButtonClick","kamera***btnFrontKamera");
                            StartCoroutine(StartCamera());
						}	
			}	
        }
    }
    
    /// <summary>
    /// Puts the character at (0,5,0) with unit scale, restores the UI hidden by StartCamera and
    /// deactivates this screen; the method keeps running after its own object is deactivated, so
    /// the final placement by ButtonManager.isMakeUp and the banner call still happen.
    /// </summary>
    void Reset(){
		Debug.Log("********** poceo reset slikanje skripta");
		character.transform.position=new Vector3(0f,5f,0f);
		character.transform.localScale=new Vector3(1f,1f,1f);
		character.transform.rotation=Quaternion.Euler(0f,0f,0f);

		SlicicaTake.SetActive(true);
		SlicicaRetake.SetActive(false);
		btnDone.SetActive(false);
		SlikaGame.SetActive(false);
		Zatamni.SetActive(false);
		buttonsCategories.SetActive(true);
		maskBackground.SetActive(true);
		mainCollider.enabled = true;
		Dugmici.transform.localPosition = new Vector3(0,-25,-3);
		transform.parent.gameObject.SetActive(false);
		gameObject.SetActive(false);
		Debug.Log("************** zavrsio reset slikanje skripta");
		if( ButtonManager.isMakeUp == 0 ){
			character.transform.position=ButtonManager.dressUpPos;
			character.transform.localScale=ButtonManager.dressUpScale;
			character.transform.rotation=Quaternion.Euler(0f,0f,0f);
		} else {
			character.gameObject.GetComponent<Animator>().enabled = false;
			character.transform.position=new Vector3(0,-5,0);
			character.transform.localScale=ButtonManager.makeUpScale;
			character.transform.rotation=Quaternion.Euler(0f,0f,0f);
		}
		AD_tools2.canShowBanner = true;
        AD_tools2.ShowBanner();
	}
	
	IEnumerator NaPocetak(){
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Loading");				
	}
	
	/// <summary>
	/// Only objects whose name contains "btn" play DugmeAnim at normal speed.
	/// </summary>
	void AnimateButton(GameObject btn){
		if (btn.name.Contains("btn")){
			btn.animation["DugmeAnim"].speed=1f;
            btn.animation.Play("DugmeAnim");
        }
    }
	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units by a ray from the main camera
	/// through the screen point, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay((tach+Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit, 30f)) {			
			return hit.transform.name;
        }
        return string.Empty;	
    }
}
