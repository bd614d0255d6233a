/*
 * Runs the screen that shows a picture loaded from a file in place of the camera feed. OnEnable
 * picks the character and collider by ButtonManager.redBrojLika, hides the category UI and
 * camera-switch button, and sends UcitajSliku messages to Komunikacija and buttonKomunikacija.
 * SlikaPutanja_novo receives a file path and starts Ucitavam, which loads the image onto Slika.
 * Update handles press-and-release taps: Done goes to Zavrshi, Retake runs OnEnable again, and
 * Cancel or Escape restore the character's dress-up placement and the UI.
 */
using UnityEngine;
using System.Collections;

public class UcitajSliku : MonoBehaviour {
	public GameObject buttonKomunikacija,Glavna,Zatamni,ZadnjiMeni,SlicicaTake,SlicicaRetake,SlikaGame, SlikaPrava;
	public Material Slika;
	public GameObject SwitchCameraDugme;
	private Collider mainCharacterCollider;
	public GameObject Komunikacija;
	private GameObject mainCharacter;
	public GameObject  Dugmici,dodaci;
	public GameObject scena1,scena2,scena3,scena4;
	public Collider character1, character2, character3, character4;
	public GameObject buttonsCategories, maskBackground;
	private string rez = string.Empty;

	void OnEnable(){
		if( ButtonManager.redBrojLika == 0 ){
			mainCharacter = scena1;
			mainCharacterCollider = character1;
		}else if( ButtonManager.redBrojLika == 1 ){
			mainCharacter = scena2;
			mainCharacterCollider = character2;
		}else if( ButtonManager.redBrojLika == 2 ){
			mainCharacter = scena3;
			mainCharacterCollider = character3;
		} else if( ButtonManager.redBrojLika ==3 ){
			mainCharacter = scena4;
			mainCharacterCollider = character4;
		}
		Zatamni.SetActive(true);
		SlicicaTake.SetActive(false);
		SlicicaRetake.SetActive(true);
		SwitchCameraDugme.SetActive(false);
		mainCharacterCollider.enabled = false;
		buttonsCategories.SetActive(false);
		maskBackground.SetActive(false);
		// Dugmici moves to (0,0,-30) while the picture is shown; both exit paths put it back at
		// (0,-25,-3).
		Dugmici.transform.localPosition = new Vector3(0,0,-30);
		Komunikacija.SendMessage("UcitajSliku");
		
		buttonKomunikacija.SendMessage("ButtonClick","ucitajslikumenu***UcitajSliku");
	}

	void Start () {
	
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && gameObject.activeSelf){
			mainCharacter.transform.position=ButtonManager.dressUpPos;
			mainCharacter.transform.localScale=ButtonManager.dressUpScale;
			mainCharacter.transform.rotation=Quaternion.Euler(0f,0f,0f);
			Debug.Log("Ucitavanje ekran reset 1");
			SwitchCameraDugme.SetActive(true);
			Zatamni.SetActive(false);
			SlikaGame.SetActive(false);
			Glavna.SetActive(true);
			Dugmici.transform.localPosition = new Vector3(0,-25,-3);
			buttonsCategories.SetActive(true);
			maskBackground.SetActive(true);
			mainCharacterCollider.enabled = true;
			gameObject.SetActive(false);
			transform.parent.gameObject.SetActive(false);
		}

		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
        	if (rez!= string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez));
            }
        }
         // A button acts only when the release ray hits the same name recorded on mouse-down.
         if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni"){
			AnimateButton(GameObject.Find(rez));
            string tmpRez = RaycastFunct(Input.mousePosition);
            if (rez == tmpRez){
				if (tmpRez == "btnSlikaj")
                {
					Komunikacija.SendMessage("UcitajSliku");
					buttonKomunikacija.SendMessage("ButtonClick","ucitajslikumenu***UcitajSliku");
                } 
						else if (tmpRez == "btnDone")
						{
					buttonKomunikacija.SendMessage("ButtonClick","ucitajslikumenu***btnDone");
							StartCoroutine(Zavrshi());
				}
						else if (tmpRez == "btnRetake")
						{
							Debug.Log("Ucitaj ponovo");
							// Calling OnEnable directly repeats the whole setup, including the
							// request for a new picture.
							OnEnable();
						}
						else if (tmpRez == "btnCancelSlike"){
							mainCharacter.transform.position=ButtonManager.dressUpPos;
							mainCharacter.transform.localScale=ButtonManager.dressUpScale;
							mainCharacter.transform.rotation=Quaternion.Euler(0f,0f,0f);
							Debug.Log("Ucitavanje ekran reset 2");
							buttonKomunikacija.SendMessage("ButtonClick","ucitajslikumenu***btnCancelSlike");
							SwitchCameraDugme.SetActive(true);
							mainCharacterCollider.enabled = true;
							Zatamni.SetActive(false);
							SlikaGame.SetActive(false);
							Glavna.SetActive(true);
							buttonsCategories.SetActive(true);
							maskBackground.SetActive(true);
							Dugmici.transform.localPosition = new Vector3(0,-25,-3);
							 gameObject.SetActive(false);
							transform.parent.gameObject.SetActive(false);
						}						
			}	
        }
    }
	
	
	
	
	
	
	/// <summary>
	/// Entry point that takes the picture's file path; an exception while starting the coroutine
	/// ends the call silently and skips the log line.
	/// </summary>
	public void SlikaPutanja_novo(string path){
		try{
			StartCoroutine(Ucitavam(path));
		}
		catch{

			return;
		
		}
		
		Debug.Log("Slika putanja unity");
	}
	
	IEnumerator Ucitavam(string path){
		
		Debug.Log("path: "+path);
		
		// A 4x4 placeholder; LoadImageIntoTexture replaces its size and contents with the loaded
		// image.
		Texture2D teks = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW("file:///"+path);
		yield return www;
		try{
		// When the request reports an error the shown picture is left unchanged; any exception
		// after the download is swallowed.
		if(!string.IsNullOrEmpty(www.error))
	{
		
	}
		else	
		{
			www.LoadImageIntoTexture(teks);
		
			// Loaded pictures are shown upright, unlike the 270-degree turn used for camera
			// frames; the scale is written back unchanged.
			SlikaPrava.transform.localRotation=Quaternion.Euler(0,0,0);
			SlikaPrava.transform.localScale=new Vector3 (SlikaPrava.transform.localScale.x,SlikaPrava.transform.localScale.y,SlikaPrava.transform.localScale.z);
			SlikaGame.SetActive(true);
			Slika.mainTexture=teks;
			
			
			
		}
		www.Dispose();
		}
		catch{}
		
	}
	
	
	/// <summary>
	/// Ends the screen after btnDone: restores the Take icon, camera-switch button and character
	/// collider, shows ZadnjiMeni, hides this screen and its parent and unloads unused assets.
	/// </summary>
	IEnumerator Zavrshi(){
		SlicicaTake.SetActive(true);
		SlicicaRetake.SetActive(false);
		SwitchCameraDugme.SetActive(true);
		mainCharacterCollider.enabled = true;
		ZadnjiMeni.SetActive(true);
		gameObject.SetActive(false);
		transform.parent.gameObject.SetActive(false);
		Resources.UnloadUnusedAssets();
		yield return null;
		
		
	}
	void AnimateButton(GameObject btn){
		if (btn.name.Contains("btn")){
			btn.animation["DugmeAnim"].speed=1f;
            btn.animation.Play("DugmeAnim");
        }
    }
	
	
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay((tach+Vector3.forward*4.71f));
		if (Physics.Raycast(ray, out hit, 30f)) {			
			return hit.transform.name;
        }
        return string.Empty;	
    }
	
	
	
}
