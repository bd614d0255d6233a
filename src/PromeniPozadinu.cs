/*
 * Swaps the background sprite among six numbered images in Resources, either in sequence or at
 * random. It also turns the background objects' audio on or off from the stored music setting.
 * ResetPozadine clears everything so the next sequential change starts from the first image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skripta koja menja pozadinu u svim scenama iz foldera u svakoj sceni.Uda svaki put vadi sprajt iz foldera.Zbog toga se javlja usporenje na Androidu.
/// </summary>
public class PromeniPozadinu : MonoBehaviour {
    public SpriteRenderer pozadinaSprite;
    public GameObject poz1, poz2, poz3, poz4, poz5, poz6;
	private int red_broj, zvuk;
	private GameObject obj;



    /// <summary>
    /// Loads "Pozadine/" plus num directly and shows its first sprite, without changing the
    /// sequence counter.
    /// </summary>
    public void SetBackground(int num)
    {
        // BROJ POZADINA
        Sprite[] tmp = Resources.LoadAll<Sprite>("Pozadine/" + num.ToString());
        pozadinaSprite.sprite = tmp[0];
        Resources.UnloadUnusedAssets();
    }
	
    public void Promeni (bool shuffle) 
    {
   
		// Without the key, the last read value is kept. A field never set reads 0, which counts as
		// off.
		if (PlayerPrefs.HasKey("zvuk"))
			zvuk = PlayerPrefs.GetInt("zvuk");

		Debug.Log("Zvuk: " + zvuk);
		if (!shuffle)
		{
			// Sequential mode steps 1 to 6 and wraps, so 6 goes to 1, and 0 after a reset goes to
			// 1. Shuffle uses Random.Range(1,7), whose integer upper bound is exclusive, giving 1
			// to 6.
			red_broj++;
			if (red_broj > 6)
				red_broj = 1;
		}
		else red_broj = Random.Range(1,7);
		
		
		if (zvuk != 1)
		{
			poz1.GetComponent<AudioSource>().enabled = false;
			poz2.GetComponent<AudioSource>().enabled = false;
			poz3.GetComponent<AudioSource>().enabled = false;
			poz4.GetComponent<AudioSource>().enabled = false;
			poz5.GetComponent<AudioSource>().enabled = false;
			poz6.GetComponent<AudioSource>().enabled = false;
		}
		else
		{
			poz1.GetComponent<AudioSource>().enabled = true;
			poz2.GetComponent<AudioSource>().enabled = true;
			poz3.GetComponent<AudioSource>().enabled = true;
			poz4.GetComponent<AudioSource>().enabled = true;
			poz5.GetComponent<AudioSource>().enabled = true;
			poz6.GetComponent<AudioSource>().enabled = true;
		}


        // Only poz1 is activated here, whichever image is shown.
        poz1.SetActive(true);
        Sprite[] tmp = Resources.LoadAll<Sprite>("Pozadine/"+red_broj.ToString()); //BROJ POZADINA
        pozadinaSprite.sprite = tmp[0];
        Resources.UnloadUnusedAssets();
        

		

	}

	public void ResetPozadine()
	{
		// Zero makes the next sequential Promeni show image 1.
		red_broj = 0;
		poz1.SetActive(false);
		poz2.SetActive(false);
		poz3.SetActive(false);
		poz4.SetActive(false);
		poz5.SetActive(false);
		poz6.SetActive(false);

		pozadinaSprite.sprite = null;

		Resources.UnloadUnusedAssets();
	}
	

		public void UgasiZvukPozadine()
	{
			poz1.GetComponent<AudioSource>().enabled = false;
			poz2.GetComponent<AudioSource>().enabled = false;
			poz3.GetComponent<AudioSource>().enabled = false;
			poz4.GetComponent<AudioSource>().enabled = false;
			poz5.GetComponent<AudioSource>().enabled = false;
			poz6.GetComponent<AudioSource>().enabled = false;
	}






}
