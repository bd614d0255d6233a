/*
 * Applies make-up and hair sprites to a character's slot renderers and highlights the matching
 * selection button. Each item is loaded from a Resources path built from character, category and
 * item number. Tapping the same item twice in a row removes it. While a hair item is shown, the
 * character's default hair is hidden, and it is restored when the item is removed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skripta za promenu teksture.Uda svaki put vadi sprajt iz foldera.Zbog toga se javlja usporenje na Androidu.
/// </summary>
public class MakeUpTeksture : MonoBehaviour {
	public SpriteRenderer[] deloviHolder;
	public Image[] makeUpElementi;
	public Sprite activeSprite;
	public Sprite normalSprite;
	public Sprite prazna;

	public GameObject dodaci;

	private int[] brojac;

	private string[] folderPaths = new string[] { "Ukrasi za kosu/","Kosa/","Oci/","Trepavice/","Usne/","Face Paint/","Ogrlice/" };
	private string[] likPath = new string[] { "Character1/","Character2/","Character3/","Character4/"};

	private string oldPath = string.Empty;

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
		// Each slot is cleared in its own try, so one failing slot does not stop the rest.
		for(int i = 0; i < 7; i++)
		{
			try
			{
					deloviHolder[i].sprite = prazna;
					
			}catch
			{
				Debug.LogError("Greska: Ciscenje holdera za make up.");
			}
		}

	}

	private void RemoveDef(int num)
	{	
			deloviHolder[num].sprite = prazna;
	}
	// Putem ove metode se menjaju teksture makeup-a.
	public void MakeUp(int redBrLika, int elem, int brOdece, bool shuffle)
	{
		
		// For example, redBrLika 1, elem 2 and brOdece 3 give "Odeca/Character2/Oci/3". brOdece is
		// 1-based and also picks button brOdece - 1.
		string path = "Odeca/" + likPath[redBrLika] + folderPaths[elem] + brOdece.ToString();
		Debug.Log(path);
		// The slot is cleared before the try, so if loading fails below, it stays empty.
		RemoveDef(elem);
		try
		{
			// oldPath holds one path for all categories, so only an immediate repeat of the same
			// item takes the removal branch. Shuffle always applies the item.
			if (path != oldPath || shuffle)
			{

                if (path.Contains("Kosa"))
                {
                    string objName = "Scena" + (redBrLika + 1).ToString() + "/Character" + (redBrLika + 1).ToString() + "/glava_pivot/glava/kosa_def";
                    GameObject lik = GameObject.Find(objName);
                    lik.GetComponent<SpriteRenderer>().enabled = false;
                    
                }
                
				Sprite[] tmp = Resources.LoadAll<Sprite>(path);
				deloviHolder[elem].sprite = tmp[0];
				makeUpElementi[brOdece - 1].sprite = activeSprite;
				ResetButtons(brOdece - 1);
				oldPath = path;
			}
			else
			{

                if (path.Contains("Kosa"))
                {
                    string objName = "Scena" + (redBrLika + 1).ToString() + "/Character" + (redBrLika + 1).ToString() + "/glava_pivot/glava/kosa_def";
                    GameObject lik = GameObject.Find(objName);
                    lik.GetComponent<SpriteRenderer>().enabled = true;

                }

				deloviHolder[elem].sprite = prazna;
				makeUpElementi[brOdece - 1].sprite = normalSprite;
				// Clearing oldPath lets the next tap on the same item put it back on.
				oldPath = string.Empty;
			}
		}catch
		{
            Debug.LogError("Greska: Menjanje odece.");
        } 

		// Resources left over from replaced sprites are released after each change.
		Resources.UnloadUnusedAssets();
	}

	public void ResetButtons(int noReset)
	{

		// Only the first six buttons are reset, so makeUpElementi needs at least six entries.
		for (int i = 0; i < 6; i++)
		{
			if (i != noReset)
			{
				makeUpElementi[i].sprite = normalSprite;
			}
		}
		

	}

}
