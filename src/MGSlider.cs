/*
 * Scrolls the more-games list in one of two modes: dragging the slider knob or dragging the list
 * container. A press picks the mode, which lasts until release. Each frame the knob and the
 * container move together within the range PodesiMoreGamesWWW.pomRangeY. The static distance
 * records how far a container drag has moved, so the menu can tell taps from drags.
 */
using UnityEngine;

public class MGSlider : MonoBehaviour {
	
	public float MinPosY;
	public float MaxPosY = 17;
	
	private bool isSliderOver;
	private bool isContainerOver;
	
	public GameObject MeniMoreGames;
	private Transform mg_holder;
	private Transform mg_slider;

	Vector3 contMouseClick = Vector3.zero;
	Vector3 contMouseClickPos = Vector3.zero;
	string rez = string.Empty;

	public float _SliderVal;

	public static float distance;

	public float SliderVal{
		get
		{
			return _SliderVal;
		}
		set
		{
			try{
				_SliderVal = value;
				
				// Value 0 puts the knob at MaxPosY and 1 at MinPosY; with MinPosY 0 and MaxPosY
				// 17, a value of 0.5 gives y 8.5.
				float SlPosY = MaxPosY - value*(MaxPosY - MinPosY);
				Vector3 pom = this.transform.localPosition;
				this.transform.localPosition = new Vector3(pom.x, SlPosY, pom.z);
			} catch{
				Debug.Log("Uhvacen exception");
			}
		}
	}
	
	void Start () {
		mg_holder = MeniMoreGames.transform.FindChild("MG_Container");
		mg_slider = MeniMoreGames.transform.Find("1");

	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 pom1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The knob is the object named "1"; the container is tested only when the knob was not
			// hit.
			if(!isContainerOver){
				rez = RaycastFunct(Input.mousePosition);
				if (rez == "1")	{
					Debug.Log("Slider");
					isSliderOver = true;
				}	
			}

			if(!isSliderOver){
				isContainerOver = mg_holder.collider2D.OverlapPoint(pom1);
				if(isContainerOver){
					contMouseClick = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					contMouseClickPos = mg_holder.localPosition;
				}
}
		}

		if(isSliderOver)
		{
			float y_vrh = Camera.main.ScreenToWorldPoint(Input.mousePosition).y + 1.3f;
			
			if(y_vrh > MaxPosY){
				y_vrh = MaxPosY;
			}

			if(y_vrh < MinPosY){
				y_vrh = MinPosY;
			}

			this.transform.localPosition = new Vector3(4.15f, y_vrh, -3);

			// Same as (MaxPosY - y)/(MaxPosY - MinPosY): the top of the track gives 0 and the
			// bottom gives 1.
			_SliderVal = (MaxPosY - MinPosY + (MinPosY - this.transform.localPosition.y))/(MaxPosY - MinPosY);

			if(PodesiMoreGamesWWW.pomRangeY > 0){
				mg_holder.localPosition = new Vector3(0, PodesiMoreGamesWWW.pomRangeY*_SliderVal, -3);
			}

		}

		if(isContainerOver){
			float y_dist = Camera.main.ScreenToWorldPoint(Input.mousePosition).y - contMouseClick.y;
			distance = Mathf.Abs(y_dist);

			float y_part = contMouseClickPos.y + y_dist;

			if(y_part > PodesiMoreGamesWWW.pomRangeY){
				y_part = PodesiMoreGamesWWW.pomRangeY;
			}
			if(y_part < 0){
				y_part = 0;
			}
			// A drag of one world unit or less leaves the container in place, so a small wobble
			// during a tap does not scroll.
			if(distance > 1){
				mg_holder.localPosition = new Vector3(0, y_part, -3);
			}

			float sl_val = PodesiMoreGamesWWW.pomRangeY > 0 ? mg_holder.localPosition.y/PodesiMoreGamesWWW.pomRangeY : 0;
			if(sl_val > 1){
				sl_val = 1;
			}
			if (sl_val < 0){
				sl_val = 0;
			}
			SliderVal = sl_val;

			if(PodesiMoreGamesWWW.pomRangeY > 0){
				mg_holder.localPosition = new Vector3(0f, PodesiMoreGamesWWW.pomRangeY*_SliderVal, -3);
			}
		}

		
		// distance is updated only during container drags and keeps its last value after release.
		if(Input.GetMouseButtonUp(0)){     
			isSliderOver = false;
			isContainerOver = false;           
		} 
	}
	
	private string RaycastFunct(Vector3 tach){	
		
		RaycastHit hit;
		Vector3 pom = tach + Vector3.forward*4.71f;
		Ray ray = Camera.main.ScreenPointToRay (pom);
		if (Physics.Raycast(ray, out hit,30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
