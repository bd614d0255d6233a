/*
 * Fills the scene's text meshes from a per-language XML file chosen by the "jezik" preference,
 * falling back to English. For Arabic it reverses the strings.
 */
using UnityEngine;
using System.Xml;

public class Lokalizacija : MonoBehaviour {
	public TextMesh[] Tekstovi;
	private TextAsset aset;

	void Start()
	{
		Lokalizuj();		
	}

	private void Lokalizuj()
	{
		string jezik = PlayerPrefs.GetString("jezik");
		aset = Resources.Load("Lokalizacija/"+jezik) as TextAsset;

		if(aset == null)
			aset = Resources.Load("Lokalizacija/local_en") as TextAsset;


		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		
		// Child nodes of the root are taken by fixed position. Tekstovi 1, 2 and 8 are not set
		// here.
		XmlNode Tagovi = doc.FirstChild;
		
		Tekstovi[0].text = Tagovi.ChildNodes[3].InnerText;
		Tekstovi[3].text = Tagovi.ChildNodes[1].InnerText;
		Tekstovi[4].text = Tagovi.ChildNodes[27].InnerText;
		Tekstovi[5].text = Tagovi.ChildNodes[5].InnerText;
		Tekstovi[6].text = Tagovi.ChildNodes[6].InnerText;
		Tekstovi[7].text = Tagovi.ChildNodes[7].InnerText;
		Tekstovi[9].text = Tagovi.ChildNodes[9].InnerText;
		Tekstovi[10].text = Tagovi.ChildNodes[10].InnerText;
		Tekstovi[11].text = Tagovi.ChildNodes[11].InnerText;
		
		if (jezik == "local_ar")
			SrediArapski();
	}
	
	/// <summary>
	/// Reverses each text character by character, so "abc" becomes "cba". It runs over every entry
	/// of Tekstovi.
	/// </summary>
	public void SrediArapski()
	{
		for (int i = 0; i < Tekstovi.Length; i++)
		{
			string preokr = Tekstovi[i].text;
			Tekstovi[i].text = string.Empty;
			for (int j = 0; j < preokr.Length; j++)
			{
				Tekstovi[i].text += preokr[preokr.Length-j-1];
			}
		}
	}
}
