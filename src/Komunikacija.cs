/*
 * Links scene objects with the Android activity. Share, wallpaper, gallery, image-pick and like
 * requests go to named Java methods on the current activity, and only on a device. Purchase and
 * image-path callbacks go back into the scene through SendMessage on the assigned objects. Many
 * ad, rating and purchase methods have empty bodies here.
 */
using UnityEngine;

public class Komunikacija : MonoBehaviour {
	
	/// <summary>
	/// Glavni receives the purchase and unlock messages and UcitavanjeGame receives picked image
	/// paths; each must be assigned before those callbacks fire.
	/// </summary>
	public GameObject Glavni,KontroloriOS,UcitavanjeGame;

	public void Reklame()
	{
	}

	public void DrugeReklame()
	{
	}
	

	public void Oceni()
	{
	}

	public void UgasiReklame()
	{
	}

	public void MoreApps()
	{
	}

	public void Facebook(string putanja)
	{
	}

	public void GetLanguage()
	{
		// Outside the editor the language key "jezik" is always set to "local_en"; in the editor
		// PlayerPrefs is left unchanged.
		if (!Application.isEditor){
			string language = "local_en";
			PlayerPrefs.SetString ("jezik",language);
		}
	}

	public void Wallpaper(string putanja)
	{
		Debug.Log ("Wallpaper");
		if (!Application.isEditor){
			// The same pattern repeats below: fetch UnityPlayer.currentActivity, call one Java
			// method with the path string, and dispose both Java references.
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("Wallpaper",putanja);
				}
			}
		}
	}

	public void ShareImage(string putanja)
	{
		Debug.Log ("ShareImage");
		if (!Application.isEditor){
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("SharePhoto",putanja);
				}
			}
		}
	}

	public void SaveImageToGallery(string putanja)
	{
		Debug.Log ("Save image to gallery");
		if (!Application.isEditor){
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("SaveToGallery",putanja);
				}
			}
		}
	}

	public void SaveToSD(string putanja){

	}

	public void Share(string putanja)
	{
		if (!Application.isEditor){
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("Share",putanja);
				}
			}
		}
	}

	public void UcitajSliku()
	{
		Debug.Log ("UcitajSliku");
		if (!Application.isEditor){
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					// Asks the activity to pick an image with no arguments; the chosen path is
					// expected back through PutanjaSlike.
					obj_Activity.Call("pickImage");
				}
			}
		}
	}

	public void FaceLike(string Dogadjaj){
		Debug.Log ("FaceLike");
		if (!Application.isEditor){
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("FaceLike",Dogadjaj);
				}
			}
		}
	}



	#region ios
	
	public void KupiSve()
	{
		
	}
	
	public void KupiMecku2()
	{
		
	}
	
	public void KupiMecku3()
	{
		
	}
	
	public void KupiMecku4()
	{
		
	}

	#endregion

	public void PutanjaSlike(string path)
	{
		Debug.Log ("*****" + path);

		// Forwards the path unchanged to SlikaPutanja_novo on UcitavanjeGame.
		UcitavanjeGame.SendMessage ("SlikaPutanja_novo", path);

	}

	/// <summary>
	/// The string parameter is not read; it only triggers the matching message on Glavni. Kupljen2,
	/// Kupljen3 and OtkljucajSve work the same way.
	/// </summary>
	public void Kupljen1(string pom)
	{
		Glavni.SendMessage ("Kupljen1");
	}

	public void Kupljen2(string pom)
	{
		Glavni.SendMessage ("Kupljen2");
	}

	public void Kupljen3(string pom)
	{
		Glavni.SendMessage ("Kupljen3");
	}
	public void OtkljucajSve(string pom)
	{
		Glavni.SendMessage ("OtkljucajSve");
	}
}
