/*
 * Initializes the Facebook SDK once per run after a short delay and handles login, keeping flags
 * for whether the Facebook view is covering the game.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using System.Collections.Generic;

public class FB_myManager : MonoBehaviour {

	private string lastResponse = string.Empty;

	/// <summary>
	/// Of these, only pozovi_fb_init starts as true; fbShow, pozovi_fb_login and bInviteFriends
	/// start as false.
	/// </summary>
	private bool fbShow,pozovi_fb_login,pozovi_fb_init = true,bInviteFriends;

    /// <summary>
    /// Static, so once any instance finishes init, SetParm on every instance returns early.
    /// </summary>
    public static bool isInit;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	private IEnumerator WaitToInitFB()
	{
		Debug.Log ("WaitToInitFB");
		// FB.Init is called only after a three second wait.
		yield return new WaitForSeconds(3f);
		
		CallFBInit();
		
	}

	public void CallFBInit()
	{
        FB.Init(OnInitComplete, OnHideUnity, null);
	}

	/// <summary>
	/// Entry point for starting init. Nothing happens if init has already completed; otherwise
	/// WaitToInitFB starts by name, and CallFBInit runs three seconds later.
	/// </summary>
	public void SetParm()
	{
	    if (isInit) 
            return;

		StartCoroutine ("WaitToInitFB");

	}
	
	private void OnInitComplete()
	{
		
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	    
        isInit = true;
        Debug.Log("OnInitComplete");

	}
	
	
	private void OnHideUnity(bool isGameShown)
	{
		// fbShow is true while the SDK hides the game and false when the game is shown again.
		if (!isGameShown) {
			fbShow = true;		
		} else {
			fbShow = false;
		}
	}
	
	private void CallFBLogin()
	{
		
		Debug.Log ("CallFBLogin");
		
		// pozovi_fb_login is set before the first login and is never cleared in this class, so
		// each instance tries login at most once.
		if (!pozovi_fb_login) {

			pozovi_fb_login = true;

			if(!FB.IsLoggedIn){

				FB.Login("email,user_friends,publish_actions", LoginCallback);
				
				Debug.Log ("Log In");
				
			} else {
				
				// When the user is already logged in, the callback runs with null, which is why
				// LoginCallback checks result for null before reading Error.
				LoginCallback (null);
				Debug.Log ("LoginCallback(null)");
				
			}	
			
		}
		
		
	}
	
	
	private void LoginCallback(FBResult result)
	{
		// Errors and cancels both clear fbShow, so the game is treated as visible again.
		if (result != null && result.Error != null) {
			
			lastResponse = "Error Response:\n" + result.Error;
			Debug.Log (result.Error);
			
			fbShow = false;
			pozovi_fb_login = true;
			
			
		} else if (!FB.IsLoggedIn) {
			
			lastResponse = "Login cancelled by Player";
			
			fbShow = false;
			pozovi_fb_login = true;
			
		} else {
			
			lastResponse = "Login was successful!";
			
		}

	}

}
