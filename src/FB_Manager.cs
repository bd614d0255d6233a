/*
 * Posts a screenshot to the logged-in Facebook user's photos, initializing the SDK and logging in
 * on the way if needed.
 */
using UnityEngine;
using Facebook;

/// <summary>
/// Plain class with no MonoBehaviour base, so it is created with new and its state lives only in
/// that instance. A caller starts the chain with MyFBInit: the screenshot is stored, FB.Init runs,
/// and OnInitComplete either shares at once or goes through login, whose callback shares on
/// success. SharePhoto can also be called directly with other bytes.
/// </summary>
public class FB_Manager  {

	protected string lastResponse = string.Empty;
	
	protected int _brojka;

	protected string _path = string.Empty;

	/// <summary>
	/// Kept between MyFBInit and the asynchronous init and login callbacks, since those callbacks
	/// take no data of their own.
	/// </summary>
	protected byte[] _screenshot;


	private void CallFBInit()
	{
		FB.Init(OnInitComplete,OnHideUnity,null);
	}
	
	
	private void OnInitComplete()
	{
		
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);

		if(!FB.IsLoggedIn){
			CallFBLogin();
		} else {
			// Already logged in, so the login step is skipped and the stored screenshot is posted
			// right away.
			SharePhoto(_screenshot);
		}
		
	}
	
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	private void CallFBLogin()
	{
		FB.Login("email,publish_actions,user_photos", LoginCallback);
	}
	
	
	private void LoginCallback(FBResult result)
	{
		if (result.Error != null){
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
		}
		else
		{
			lastResponse = "Login was successful!";
			// Only a successful login posts the photo; an error or a cancel just records
			// lastResponse.
			SharePhoto(_screenshot);
		}
		Debug.Log("INIT PROSAO");
		Debug.Log(lastResponse.ToString());
		
	}

	private void CallFBLogout()
	{
		FB.Logout();
	}

	public void SharePhoto(byte[] src)
	{

		// The catch covers only exceptions thrown while the form and request are built; the
		// server's answer arrives later in the lambda and is only logged there.
		try{

		WWWForm wwwForm = new WWWForm();

		// The bytes go as a multipart field named "image" with a fixed file name.
		wwwForm.AddBinaryData("image",src, "InteractiveConsole.png");

				FB.API("me/photos", HttpMethod.POST, r =>
				{
					Debug.Log("Result: " + r.Text);
				}, wwwForm);

		// Logged as soon as the request is handed to FB.API, before any result comes back.
		Debug.Log("POSTOVAO SLIKU");

		}catch{

			Debug.Log("NIJE POSTOVAO SLIKU");

		}

	}


	public void MyFBInit(byte[] scr)
	{
		_screenshot = scr;
		CallFBInit();
	}

	public void MyLogin()
	{
		CallFBLogin();
	}

	public void MyLogOut()
	{
		CallFBLogout();
	}
}
