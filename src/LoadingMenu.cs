/*
 * Plays the loading curtain animations by setting the "otvori" (open) or "zatvori" (close)
 * triggers. The menu curtain is at MenuChoose/LoadingMain and the scene curtain is at
 * MainScena/Loading.
 */
using UnityEngine;

/// <summary>
/// Plain class with no MonoBehaviour base and no state; each method looks its object up by path on
/// every call.
/// </summary>
public class LoadingMenu{
	
	public void MainZatvoriZavesu () {
		GameObject loadingMenu = GameObject.Find ("MenuChoose/LoadingMain");
		loadingMenu.GetComponent<Animator> ().SetTrigger ("zatvori");
	}

	public void MainOtvoriiZavesu () {

		GameObject loadingMenu = GameObject.Find ("MenuChoose/LoadingMain");
		loadingMenu.GetComponent<Animator> ().SetTrigger ("otvori");
	}

	public void ScenaOtvoriZavesu () {
		
		GameObject loadingMenu = GameObject.Find ("MainScena/Loading");
		loadingMenu.GetComponent<Animator> ().SetTrigger ("otvori");
	}

	public void ScenaZatvoriZavesu () {
		
		GameObject loadingMenu = GameObject.Find ("MainScena/Loading");
		loadingMenu.GetComponent<Animator> ().SetTrigger ("zatvori");
	}
}
