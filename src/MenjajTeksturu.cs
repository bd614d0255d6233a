/*
 * Dresses a character by loading clothing sprites into slot renderers and marking the chosen
 * button active. Each sprite comes from a Resources path built from character, category and item
 * number. Picking the same item again in a row takes it off. Pocetak empties all seven slots
 * before a new outfit.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skripta za promenu teksture.Uda svaki put vadi sprajt iz foldera.Zbog toga se javlja usporenje na Androidu.
/// </summary>
public class MenjajTeksturu : MonoBehaviour {
	public SpriteRenderer[] deloviHolder;
	public Image[] dressUpElementi;

	public Sprite activeSprite;
	public Sprite normalSprite;
	public Sprite prazna;

	public GameObject dodaci;

	private int[] brojac;

	private string oldPath;

	private string[] folderPaths = new string[] { "Haljine/","Majice/","Suknje/","Rukavice/","Cipele/","Narukvice/","Dodaci/" };
	private string[] likPath = new string[] { "Character1/","Character2/","Character3/","Character4/"};

	private void Start () {
		brojac = new int[9];
		brojac[0] = 0;
		brojac[1] = 0;
		brojac[2] = 0;
		brojac[3] = 0;
		brojac[4] = 0;
		brojac[5] = 0;
		brojac[6] = 0;
		brojac[7] = 0;
		brojac[8] = 0;

	}

	public void Pocetak()
	{
		for(int i = 0; i < 7; i++)
		{
			brojac[i] = 0;
		}
		// One try covers the whole loop, so a failing slot stops the clearing of the slots after
		// it.
		try
		{
			for (int i = 0; i < 7; i++)
				{
					deloviHolder[i].sprite = prazna;
				}
		}catch
		{
			Debug.LogError("Greska: Ciscenje holdera za dress up.");
		}

	}

	private void RemoveDef(int num)
	{	
		deloviHolder[num].sprite = prazna;
	}

	// Putem ove metode se menjaju teksture lika.
	public void PromeniOdecu(int redBrLika,int elem, int brOdece, bool shuffle)
	{
		// For example, redBrLika 0, elem 4 and brOdece 2 give "Odeca/Character1/Cipele/2".
		string path = "Odeca/" + likPath[redBrLika] + folderPaths[elem] + brOdece.ToString();

		Debug.Log(path);
		RemoveDef(elem);
		try
		{
			// Repeating the last applied path without shuffle removes the item and clears oldPath,
			// so a third tap applies it again.
			if (path != oldPath || shuffle)
			{
				Sprite[] tmp = Resources.LoadAll<Sprite>(path);
				// tmp[0] throws when the folder has no sprites. The catch logs it, and the slot
				// stays empty from RemoveDef.
				deloviHolder[elem].sprite = tmp[0];
				dressUpElementi[brOdece - 1].sprite = activeSprite;
				ResetButtons(brOdece - 1);
				oldPath = path;
			}
			else
			{
				deloviHolder[elem].sprite = prazna;
				dressUpElementi[brOdece - 1].sprite = normalSprite;
				oldPath = string.Empty;
			}
		}catch
		{
			Debug.LogError("Greska: Menjanje odece.");
		}
		Resources.UnloadUnusedAssets();
	}

	public void ResetButtons(int noReset)
	{
		for (int i = 0; i < 6; i++)
		{
			if (i != noReset)
			{
				dressUpElementi[i].sprite = normalSprite;
			}
		}

	}

	/// <summary>
	/// Marks button num active and the others normal among the first six, without loading anything.
	/// </summary>
	public void SetClickBack(int num)
	{
		for (int i = 0; i < 6; i++)
		{

			if (i != num)
			{
				dressUpElementi[i].sprite = normalSprite;
			}
			else 
			{
				dressUpElementi[i].sprite = activeSprite;
			}
		}
	}

}
