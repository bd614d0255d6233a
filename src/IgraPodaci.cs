/*
 * Holds one promoted game's name, image file name and store address.
 */
using System;
using UnityEngine;

public class IgraPodaci : MonoBehaviour{

	public String Adresa;
	public String Naziv;
	public String Slika;

	 public IgraPodaci(string naziv, string slika, string adresa){
		Adresa = adresa;
		Naziv = naziv;
		Slika = slika;
	}

	public String getAdresa(){
		return Adresa;
	}

}
