/*
 * Builds and runs the more-games menu. After a short wait it fills the scrolling container with
 * one banner per game in UcitajSaServera.igre, reading each image from the local cache folder. It
 * also sets the static pomRangeY that MGSlider uses as its scroll range. Update counts a press and
 * release on the same named collider as a tap: the back button closes the menu, and banners open
 * their store address only if the drag distance stayed under 0.1.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class PodesiMoreGamesWWW : MonoBehaviour {

	public GameObject bannerPrefab;
	public GameObject loader;
	
	private int brojBanera;
	
	public GameObject MeniMoreGames;
	public GameObject ButtonCom;
	private Transform mg_holder;
	private Transform mg_slider;
	
	private  MGSlider mgs;
	
	public float SlideY;
	
	public TextMesh info;
	public GameObject characters;
	
	string rez = string.Empty;
	
	public int brRedova = 4;
	public int brKolona = 1;
	float stepY = 4f;
	int br_banner = 4;
	
	public static float pomRangeY = 0;
	void OnEnable(){		
		Debug.Log(Camera.main.aspect.ToString());
		
		float pom = Camera.main.aspect;
		
		// Later checks override earlier ones: aspect 0.75 ends at 7.2, 0.62 ends at 8.5, and 0.55
		// takes 9 and then 8.5 from the last test.
		if(pom > 0.63){
			Camera.main.orthographicSize = 8.1f;
		}
		if(pom > 0.7){
			Camera.main.orthographicSize = 7.2f;
		}
		if(pom < 0.600){
			Camera.main.orthographicSize = 9f;
		}
		if(pom < 0.630){
			Camera.main.orthographicSize = 8.5f;
		}
	}
	
	void Start () {
		
		loader.SetActive(true);
		
		StartCoroutine(SacekajAzuriranje());
		
		
		mg_holder = MeniMoreGames.transform.FindChild("MG_Container");
		
		mg_slider = MeniMoreGames.transform.FindChild("klizac");
		mgs = mg_slider.GetComponent<MGSlider>();
		
	}
	
	
	
	void Update () {
		
		if (Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			// rez is the name under the press; a tap counts only if the release hits the same
			// object, and empty space or the object named Zatamni is ignored.
			if(rez != string.Empty & rez != "Zatamni"){			
				string rez1 = RaycastFunct(Input.mousePosition);
				
				if(rez == rez1){
					if(rez1 == "DugmeBack"){					
						this.gameObject.SetActive(false);
					}
					
					if(MGSlider.distance < 0.1){
						if(rez1 == "test1"){
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorsara.mermaidsalondressupgames");
							ButtonCom.SendMessage("ButtonClick", "More games***achristmasstorygame");
						}
						else if(rez1 == "test2"){
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorsara.christmasdressupgames");
							ButtonCom.SendMessage("ButtonClick", "More games***christmasdressupgames");
						}
						else if(rez1 == "test3"){
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorsara.fairysalondressupgames");
							ButtonCom.SendMessage("ButtonClick", "More games***halloweendressupgames");
						}
					}
					if(rez1 == "btnCloseMoreGames"){
					}
					else{
						// Generated banner names start at 4, the initial br_banner, so the loop
						// runs to the game count plus 4 to cover them.
						for (int i= 0; i < UcitajSaServera.igre.Count + 4; i++)
						{
							if(rez1 == i.ToString()){
								
								if(MGSlider.distance < 0.1){	// da bi i dalje radio slider i klik
									GameObject target = GameObject.Find(i.ToString());
									
									IgraPodaci podaci = target.GetComponent<IgraPodaci>();
									
									try{
										Application.OpenURL(podaci.Adresa);
									} catch{
										Debug.LogError("PodesiMoreGamesWWW: openURL error");
									}
								}
							}
						}
					}
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Both paths are made absolute, and the path passes only if it lies inside the cache folder;
	/// the added trailing separator keeps a sibling folder such as MoreGamesData2 from matching.
	/// </summary>
	private static bool PutanjaUFolderu(string putanja){
		string baza = Path.GetFullPath(UcitajSaServera.moreGamesDataPath);
		if (!baza.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baza.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			baza += Path.DirectorySeparatorChar;
		}
		string puna = Path.GetFullPath(putanja);
		return puna.StartsWith(baza, StringComparison.Ordinal);
	}
	
	private string RaycastFunct(Vector3 tach){	
		
		RaycastHit hit;
		Vector3 pom = tach + Vector3.forward*4.71f;
		Ray ray = Camera.main.ScreenPointToRay (pom);
		if (Physics.Raycast(ray, out hit,30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	//-------------------------------------------------------------
	//		DODAVANJE slika
	//-------------------------------------------------------------
	private IEnumerator SacekajAzuriranje(){
		yield return new WaitForSeconds(0.1f);
		
		Debug.Log("********KRAJ");
		
		info.text += "\n  UC " + UcitajSaServera.igre.Count;
		info.text +="\n "+ UcitajSaServera.moreGamesDataPath;
		
		// Banners are built only once UcitajSaServera has finished its refresh; otherwise the
		// container stays empty and pomRangeY keeps its current value.
		if (UcitajSaServera.bAzurirano)
		{
			PopuniBanere();
		}
		
		yield return new WaitForSeconds(1f);
		
		loader.SetActive(false);
		
	}
	
	
	private void PopuniBanere()
	{
		brojBanera = UcitajSaServera.igre.Count;
		// brRedova starts from the inspector value (4 by default) and grows by the game count.
		brRedova += brojBanera;
		int brBaneraURedu = 0;
		int br = 0;
		
		Debug.Log(UcitajSaServera.igre.Count);
		
		foreach (KeyValuePair<string, IgraPodaci> item in UcitajSaServera.igre)
		{
			GameObject go = (GameObject)Instantiate(bannerPrefab);
			go.name = br_banner.ToString();
			IgraPodaci nova = go.GetComponent<IgraPodaci>();
			
			nova.Adresa = item.Value.Adresa;
			nova.Slika = item.Value.Slika;
			nova.Naziv = item.Value.Naziv;
			
			float xPozDr = 1.5f;
			float yPozPrviRed = -6.5f;
			
			go.transform.parent = mg_holder;
			
			// All banners share x 1.5 and step down 4 units per row from y -6.5, so the third
			// banner sits at -14.5.
			go.transform.localPosition = new Vector3(xPozDr, yPozPrviRed-brBaneraURedu*stepY);
			go.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f, 0f));
			
			go.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			
			//box collider
			BoxCollider boxc = go.GetComponent<BoxCollider>();
			
			
			// Any failure, such as a path outside the cache or a missing or unreadable file, is
			// swallowed, and the banner keeps whatever sprite the prefab had.
			try{
				string putanjaSlike = UcitajSaServera.moreGamesDataPath + nova.Slika;
				if (!PutanjaUFolderu(putanjaSlike))
				{
					throw new ArgumentException("putanjaSlike");
				}
				Texture2D texture = new Texture2D(1, 1);
				FileStream file = new FileStream(putanjaSlike, FileMode.Open, FileAccess.Read);
				byte[] fileData = new byte[file.Length];
				file.Read(fileData, 0, (int) file.Length);
				texture.LoadImage(fileData);
				file.Close();
				
				Sprite spr = Sprite.Create(
					texture, 
					new Rect(0.0f, 0.0f, texture.width, texture.height),
					new Vector2(0.7f, 0.7f));

				go.transform.FindChild("slika").GetComponent<SpriteRenderer>().sprite = spr;

				// The 3D box collider is sized to the sprite so raycasts hit the visible image.
				boxc.center = spr.bounds.center;
				boxc.size = spr.bounds.size;
			}
			catch{

			}
			
			br_banner++;
			brBaneraURedu++;
			br++;
		}
		BoxCollider2D boxc2 = (BoxCollider2D)mg_holder.collider2D;

		if(brRedova > 0){
			// With 4 default rows and 3 games, brRedova is 7 and pomRangeY is (7+2)*4 = 36, so the
			// container collider is 44 tall and centered at y -14.
			pomRangeY = (brRedova+ 2) *stepY;
			boxc2.size = new Vector2(10.5f, pomRangeY + 8);
			boxc2.center = new Vector2(-0.4f, -pomRangeY/2 + 4);
			boxc2.enabled = true;
		}
		else{
			pomRangeY = 0;
			boxc2.size = new Vector2(10.5f, 8);
			boxc2.center = new Vector2(-0.4f, 0);
			boxc2.enabled = false;
		}
	}
}
