/*
 * Lets the player drag, pinch-scale and twist-rotate the selected character with touches. OnEnable
 * picks which transform to move, and which collider name must be touched, from ButtonManager's
 * character index and photo mode. Update records the starting state when fingers go down on that
 * collider. Each later frame applies the fingers' change relative to those starting values.
 * Lifting all fingers ends the gesture.
 */
using UnityEngine;

public class PomerajLika : MonoBehaviour {
	bool JedanDole = false, DvaDole = false;
	Transform character;
	public TextMesh test;

	public Transform scena1, scena2, scena3, scena4,scena1Photo, scena2Photo, scena3Photo, scena4Photo;

	string rez;

	Vector3 PozicijaPrviTouch,PozicijaDrugiTouch, PocetnaPozicijaLika;//Pocetna pozicija prsta, pocetna pozicija drugog prsta i pocetna pozicija lika
	float PocetnoRastojanje, pocetnaDuzina, pocetnaVisina, PocetnaRotacija, PocetniUgao, PocetniScale = 2;

	string characterCollider = string.Empty;


	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
		// Outside photo mode (isMakeUp != 2) the regular scene is used; in photo mode, the photo
		// copy. With an index outside 0 to 3, the previous target is kept.
		if(ButtonManager.redBrojLika == 0 && ButtonManager.isMakeUp != 2)
		{
			character = scena1;
			characterCollider = "Scena1";
		}
		else if(ButtonManager.redBrojLika == 1 && ButtonManager.isMakeUp != 2)
		{
			character = scena2;
			characterCollider = "Scena2";
		}
		else if(ButtonManager.redBrojLika == 2 && ButtonManager.isMakeUp != 2)
		{
			character = scena3;
			characterCollider = "Scena3";
		}
		else if(ButtonManager.redBrojLika  == 3&& ButtonManager.isMakeUp != 2)
		{
			character = scena4;
			characterCollider = "Scena4";
		}

		if(ButtonManager.isMakeUp == 2)
		{
			if(ButtonManager.redBrojLika == 0)
			{
				character = scena1Photo;
				characterCollider = "Scena1_photo";
			}
			else if(ButtonManager.redBrojLika == 1)
			{
				character = scena2Photo;
				characterCollider = "Scena2_photo";
			}
			else if(ButtonManager.redBrojLika == 2)
			{
				character = scena3Photo;
				characterCollider = "Scena3_photo";
			}
			else if(ButtonManager.redBrojLika == 3)
			{
				character = scena4Photo;
				characterCollider = "Scena4_photo";
			}
		}
		
		Debug.Log("Character****" + characterCollider);
	}

	// Update is called once per frame
	void Update () {
		for(int i=0; i<Input.touchCount; i++)
		{
			
			
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(i == 0)
				{
					// The hit test uses Input.mousePosition rather than the touch's own position.
					// Its result in rez also decides whether a second finger counts.
					rez = RaycastFunct(Input.mousePosition);
					
					if(rez == characterCollider)
					{
						

						test.text = "PrviDole";
						PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
						PocetnaPozicijaLika = character.position;
						
						

						PocetniScale = character.localScale.x;
						
						JedanDole = true;
					}
				}
				else if(i == 1)
				{
					// A second finger starts the two-finger gesture only if the first touch landed
					// on the character. The start angle, distance, scale and rotation are captured
					// so later frames work relative to them.
					if(rez == characterCollider)
					{
						test.text = "DrugiDole";
						
						PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);

						
						pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
						pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;

						
						
						PocetniUgao = Mathf.Atan2(pocetnaVisina,pocetnaDuzina) * 180 / Mathf.PI;
						
						PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
						PocetniScale = character.localScale.x;
						PocetnaRotacija = character.rotation.eulerAngles.z;



						JedanDole = false;
						DvaDole = true;

					}
				}
			}
			
		}
		// With no touches, the gesture state is cleared, so the next touch must hit the character
		// again.
		if(Input.touchCount == 0)
		{
			PocetniScale = character.localScale.x;
			JedanDole = false;
			DvaDole = false;
			rez = string.Empty;
		}
		//Prvi touch

		if(JedanDole)
		{
			
			// The character moves by the same world offset as the finger. A finger moved from
			// (1,2) to (1.5,2.5) shifts it by (0.5,0.5).
			character.position = PocetnaPozicijaLika + (Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) - PozicijaPrviTouch);		
			
		}
		//Drugi touch
		else if(DvaDole && Input.touchCount > 1)
		{

			
			// JedanDole was cleared when the second finger went down. So after one of two fingers
			// lifts, neither branch runs until all fingers are up.
			float rastojanjeTouch = Vector3.Distance(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position),Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position));


			//Skaliranje
			float TrenutniScaleValue = rastojanjeTouch * PocetniScale / PocetnoRastojanje;
			
			// Scale follows the finger spread. A start distance of 2, start scale of 2 and current
			// distance of 3 give 3. The result is kept between 0.5 and 20.
			TrenutniScaleValue = Mathf.Clamp(TrenutniScaleValue, 0.5f, 20);

			character.localScale = new Vector3(TrenutniScaleValue,TrenutniScaleValue,1);
			
			Debug.Log("Unity:Skaliranje");
			
			Vector3 poz1 = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector3 poz2 = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
			
			//Pomeranje
			character.position = PocetnaPozicijaLika + (poz1 - PozicijaPrviTouch);
			
			Debug.Log("Unity:Pomeranje");
			
			
			
			float novaDuzina = poz2.x - poz1.x;
			float novaVisina = poz2.y - poz1.y;
			
			
			
			//Rotacija
			float TrenutniUgao = Mathf.Atan2(novaVisina,novaDuzina) * 180 / Mathf.PI;
			// Rotation adds the change in the angle of the line between the fingers. A line
			// turning from 0° to 30° takes a character at 10° to 40°. A jump across ±180° differs
			// by 360°, which gives the same orientation.
			character.rotation = Quaternion.Euler(0,0, PocetnaRotacija + (TrenutniUgao-PocetniUgao));


			
			
			Debug.Log("Unity:Rotacija");
			
			
			
		}

	}

	  /// <summary>
	  /// Casts up to 30 units through the screen point and returns the hit object's name, or an
	  /// empty string on a miss.
	  /// </summary>
	  string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
