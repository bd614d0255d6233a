/*
 * Pins the object near the top of the screen, below a strip whose pixel height grows with screen
 * height and density.
 */
using UnityEngine;

public class ZalepiDesnoGoreMain : MonoBehaviour {
	
	private float bannerHeight;

	/// <summary>
	/// Static, so every instance shares it, and the last Start to run sets it.
	/// </summary>
	private static int offset;

	// Use this for initialization
	void Start () {

		float dpi;
		
		// A reported dpi of 0 is treated as 160, which makes the dpi scale 1.
		if (Screen.dpi == 0)
		{
			dpi = 160;
		}
		else
		{
			dpi = Screen.dpi;
		}

		if (Screen.height <= 400) // 320x480
		{
			offset = 32;
		}
		else if (Screen.height <= 720) // 768 x 1024 jer i 640x960	
		{
			offset = 50;
		}
		else if (Screen.height > 720) //1080 x 1920
		{
			offset = 90;
		}
		else {

			offset = 5;
		}

		// Worked example: a 1920 pixel tall screen at 480 dpi gives an offset of 90, and 90 × 480
		// / 160 = 270. Since the dpi is at least 300, this becomes 162 pixels.
		bannerHeight = (int)(offset * dpi / 160);

		if(Screen.dpi >= 300f){
			bannerHeight*=0.6f;
		}

		// The object's y becomes the world y of the point bannerHeight pixels below the top edge,
		// minus another 1.5 world units; x and z stay the same.
		transform.position = new Vector3( transform.position.x , Camera.main.ScreenToWorldPoint(new Vector3 (0 , (Screen.height - bannerHeight),0)).y -1.5f , transform.position.z);		
	}
}
