/*
 * Keeps the promoted-games list and its images in a local cache folder and refreshes them from a
 * server once per run. Start loads the cached XML into the static igre, then downloads the server
 * XML. On success the cached file is overwritten, igre switches to the server list, missing images
 * are downloaded, and bAzurirano is set for PodesiMoreGamesWWW to check. The object survives scene
 * loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using UnityEngine;

public class UcitajSaServera : MonoBehaviour {
	
	public static string moreGamesDataPath;
	
	private bool bPostojiLokalniXML = true;
	private bool bDopuniListuSlika;
	
	public static bool bAzurirano = false;
	
	private bool bGreskaWeb;
	public string serverPath = string.Empty;
	public string xmlName = "banner.xml";
	
	private XmlDocument xmlDocWeb;
	private XmlDocument xmlDocLoc;
	
	
	
	private Dictionary<string, IgraPodaci> igreWeb = new Dictionary<string, IgraPodaci>();
	
	public static Dictionary<string, IgraPodaci> igre = new Dictionary<string, IgraPodaci>();
	
	public TextMesh info;
	
	public static string test = string.Empty;

	void Start () {
		
		DontDestroyOnLoad(this.gameObject);
		
		Debug.Log(serverPath);
		
		// Android uses the persistent data path; other platforms use the data folder.
		moreGamesDataPath = Application.dataPath + "/MoreGamesData/";
		if(Application.platform == RuntimePlatform.Android){
			moreGamesDataPath = Application.persistentDataPath + "/MoreGamesData/";
			
			Debug.Log("Android");
		}
		
		Debug.Log("****More games folder: " + moreGamesDataPath.ToString());
		
		// bAzurirano is static, so an instance started after a refresh skips loading.
		if(!bAzurirano)
		{
			PreuzmiLokalnuListu();
			StartCoroutine(PreuzmiWebListu());
		}
	}
		
	//-------------------------------------------------------------
	//		UCITAVANJE LOKALNO I WEB -ListOfGames
	//-------------------------------------------------------------
	void PreuzmiLokalnuListu(){
		// If the folder is missing it is created and igre stays empty; if the XML is missing or
		// unreadable, bPostojiLokalniXML is cleared and test records the reason.
		if (Directory.Exists (moreGamesDataPath)) 
		{
			try{
				StreamReader streamReader = new StreamReader(moreGamesDataPath + xmlName);
				xmlDocLoc = new XmlDocument();
				// A null XmlResolver stops external entities and DTDs referenced by the XML from
				// being fetched.
				xmlDocLoc.XmlResolver = null;
				string tekstXML = streamReader.ReadToEnd();
				streamReader.Close();
				xmlDocLoc.LoadXml(tekstXML);
				ParseGameInfoLocal(xmlDocLoc.SelectNodes("draleTec/Igra"));
				Debug.Log("LOC" + igre.Count);
			}
			catch{
				bPostojiLokalniXML = false;
				test = "\nNE POSTOJI LOKALNI XML"; 
			}
		}
		else {
			
			try{
				bPostojiLokalniXML = false;
				bDopuniListuSlika = true;
				Directory.CreateDirectory(moreGamesDataPath);
			} catch{
				test = "\nNE POSTOJI LOKALNI DIR";
			}
		}
	}
	
	IEnumerator PreuzmiWebListu()
	{
		WWW www = new WWW(serverPath + xmlName);
		
		Debug.Log(serverPath);
		
		yield return www;
		
		// A network error or a parse failure sets bGreskaWeb and leaves igre holding the cached
		// list, with bAzurirano unchanged.
		if (www.error == null)
		{
			try{
				xmlDocWeb = new XmlDocument();
				xmlDocWeb.XmlResolver = null;
				xmlDocWeb.LoadXml(www.text);
				Debug.Log(www.text);
				ParseGameInfoWeb(xmlDocWeb.SelectNodes("draleTec/Igra"));
				
				bGreskaWeb = false;
				Debug.Log("WEB" + igreWeb.Count); 
				ZameniXML();
				StartCoroutine(AzurirajSlike());
			} catch{
				bGreskaWeb = true;
			}
		}
		else
		{
			Debug.Log("ERROR: " + www.error);
			bGreskaWeb = true;
		}
	}
	
	
	
	private void ZameniXML(){
		
		try{
			
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			
			// The cache file is rewritten before igre is switched, so a write failure leaves igre
			// on the cached list.
			File.Delete(moreGamesDataPath + xmlName);
			XmlWriter writer = XmlWriter.Create(moreGamesDataPath + xmlName, settings);
			xmlDocWeb.Save(writer);
			writer.Close();
			Debug.Log("ZAMENA LOKALNOG XML FAJLA");
			
			// igre now refers to the same dictionary object as igreWeb.
			igre = igreWeb;
			test = "\nZAMENA XML"; 
		} catch{
			Debug.Log("ERROR");
		}
	}
	
	//Provera od slike na serveru nema li imena koje nema u clientu
	private IEnumerator AzurirajSlike(){
		Debug.Log("AzurirajSlike " );
		foreach (KeyValuePair<string, IgraPodaci> kvp in igreWeb)
		{
			// Entries whose image path resolves outside the cache folder are skipped, and only
			// images not yet on disk are fetched, so an existing file name is never fetched again.
			if(!PutanjaUFolderu(moreGamesDataPath + kvp.Value.Slika)){
				Debug.Log("GRESKA putanja: " + kvp.Value.Slika);
				continue;
			}
			if(!File.Exists(moreGamesDataPath + kvp.Value.Slika)){
				Debug.Log("UCITAVANJE****" + moreGamesDataPath + kvp.Value.Slika);
				StartCoroutine(LoadDraleTecImg(serverPath + kvp.Value.Slika, moreGamesDataPath + kvp.Value.Slika));
			}
		}
		
		// Set once the downloads have started, not when they finish, so banners may be built
		// before every image is saved.
		bAzurirano = true;
		
		yield return null;
	}
	
	//-------------------------------------------------------------
	//		PARSING			    ServerXML-> [IgraData]
	//-------------------------------------------------------------
	
	private void ParseGameInfoWeb(XmlNodeList nodes){
		
		// Each Igra element needs Slika, Naziv and Adresa children; a missing child or a repeated
		// Naziv throws, and the caller's catch handles it.
		foreach (XmlNode node in nodes)
		{
			string slika = node.SelectSingleNode("Slika").InnerText;
			string naziv = node.SelectSingleNode("Naziv").InnerText;
			string adresa = node.SelectSingleNode("Adresa").InnerText;
			
			igreWeb.Add(naziv, new IgraPodaci(naziv, slika, adresa));
		}
	}
	
	private void ParseGameInfoLocal(XmlNodeList nodes){
		
		foreach (XmlNode node in nodes)
		{
			string slika = node.SelectSingleNode("Slika").InnerText;
			string naziv = node.SelectSingleNode("Naziv").InnerText;
			string adresa = node.SelectSingleNode("Adresa").InnerText;
			// Fills the static igre directly; if an entry throws, the entries added before it
			// remain.
			igre.Add(naziv, new IgraPodaci(naziv, slika, adresa));
		}
	}
	
	
	//-------------------------------------------------------------
	//		UCITAVANJE SLIKE SA NETA
	//-------------------------------------------------------------
	
	private IEnumerator LoadDraleTecImg(string url, string putanjaSnimanje)
	{
		Texture2D texture = new Texture2D(1, 1);
		WWW www = new WWW(url);
		
		yield return www;
		
		if (www.error == null)
		{
			// The image is decoded into the texture and saved as PNG, whatever format the server
			// sent.
			www.LoadImageIntoTexture(texture);
			SaveTextureToFile(texture, putanjaSnimanje);
			
			
		}
		else
		{
			Debug.Log(www.url);
			Debug.Log("ERROR: " + www.error);
		}
	}
	
	//------------------------------------------------------------------------------------------
	//                 SACUVAVANJE SLIKE ILI XML-a
	//------------------------------------------------------------------------------------------
	
	private static bool PutanjaUFolderu(string putanja)
	{
		// The full path must start with the cache folder plus a trailing separator.
		string baza = Path.GetFullPath(moreGamesDataPath);
		if (!baza.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baza.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			baza += Path.DirectorySeparatorChar;
		}
		string puna = Path.GetFullPath(putanja);
		return puna.StartsWith(baza, StringComparison.Ordinal);
	}
	
	private void SaveTextureToFile(Texture2D texture, string putanjaSnimanje)
	{
		try{
			if (!PutanjaUFolderu(putanjaSnimanje))
			{
				Debug.Log("GRESKA snimanje: " + putanjaSnimanje);
				return;
			}
			Debug.Log("snimanje: " + putanjaSnimanje);
			File.WriteAllBytes(putanjaSnimanje, texture.EncodeToPNG());
		}
		catch{
			Debug.Log("GRESKA snimanje: " + putanjaSnimanje);
		}
	}
}
