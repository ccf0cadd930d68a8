/*
 * Shows three star sprites and three companion sprites, placed to suit the screen's aspect ratio.
 * Start caches the child objects and the main camera's MISSION component, then positions the group
 * once. Each frame, Update hides all six while time is stopped; otherwise it shows the companions
 * and shows each star only while its matching coin flag is set.
 */
using UnityEngine;

public class Stars : MonoBehaviour {

	GameObject Camera;
	GameObject Star1;
	GameObject Star2;
	GameObject Star3;
	GameObject Starb1;
	GameObject Starb2;
	GameObject Starb3;
	
	public float ScreenX;
	public float ScreenY;
	public float Aspect;
	
	MISSION mission;

	// Use this for initialization
	void Start () {
		Camera = GameObject.FindWithTag ("MainCamera");
		Star1 = transform.FindChild ("Star1").gameObject;
		Star2 = transform.FindChild ("Star2").gameObject;
		Star3 = transform.FindChild ("Star3").gameObject;
		Starb1 = transform.FindChild ("star_b1").gameObject;
		Starb2 = transform.FindChild ("star_b2").gameObject;
		Starb3 = transform.FindChild ("star_b3").gameObject;
		
		mission = Camera.GetComponent<MISSION> ();
		
		ScreenX = Screen.width;	//[px]
		ScreenY = Screen.height;	//[px]
		// Height over width, so 0.5625 is a 16:9 landscape screen and smaller values mean wider
		// screens.
		Aspect = ScreenY / ScreenX;
		
		if (Aspect < 0.5625f) {
			// Screens wider than 16:9 move x right by 1.2 for every 0.0625 of difference, so
			// Aspect 0.5 gives x = 1.2, with y fixed at 4.69.
			transform.localPosition = new Vector3 (((0.5625f - Aspect) / 0.0625f) * 1.2f, 4.69f, transform.localPosition.z);
		} else {
			// Otherwise y follows the aspect and x is kept: Aspect 0.75 gives 9.6 * 0.75 - 0.7 =
			// 6.5.
			transform.localPosition = new Vector3 (transform.localPosition.x, 9.6f * Aspect - 0.7f, transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A time scale of zero, as set by the tutorial pause, hides every star.
		if(Time.timeScale==0){
			Star1.transform.renderer.enabled = false;
			Star2.transform.renderer.enabled = false;
			Star3.transform.renderer.enabled = false;
			Starb1.transform.renderer.enabled = false;
			Starb2.transform.renderer.enabled = false;
			Starb3.transform.renderer.enabled = false;
		}else{
			Starb1.transform.renderer.enabled = true;
			Starb2.transform.renderer.enabled = true;
			Starb3.transform.renderer.enabled = true;
			if(mission.Coin1Flag){
				Star1.transform.renderer.enabled = true;
			}else{
				Star1.transform.renderer.enabled = false;
			}
			if(mission.Coin2Flag){
				Star2.transform.renderer.enabled = true;
			}else{
				Star2.transform.renderer.enabled = false;
			}
			if(mission.Coin3Flag){
				Star3.transform.renderer.enabled = true;
			}else{
				Star3.transform.renderer.enabled = false;
			}
		}
	}
}
