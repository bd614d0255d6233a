/*
 * Sends the name of a pressed button to the Android activity's callFlurry method and logs it,
 * doing nothing at all when running in the editor.
 */
using UnityEngine;

public class DugmiciKomunikacija : MonoBehaviour {
	
	public void ButtonClick(string button)
	{
		if (!Application.isEditor){
			// The Java UnityPlayer class and its currentActivity object are fetched anew on each
			// call, and the using blocks release both Java references once the call returns.
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")){
					obj_Activity.Call("callFlurry",button);
				}
			}
			Debug.Log (button);
		}
	}
}
