/*
 * Acts as a start button. From 0.7 s after loading, and only while the main camera's
 * CameraMove.tempFlag is false, it plays a pressed animation on hover. Releasing over it sets
 * GameStartFlag and plays a sound.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {
	private GameObject Camera;
	private float t;
	private bool StartFlag;
	/// <summary>
	/// Set after the first accepted click and never cleared, so the button starts the game only
	/// once.
	/// </summary>
	private bool ColFlag;

	void Start () {
		Camera = GameObject.FindWithTag ("MainCamera");
		StartFlag = false;
		ColFlag = false;
		t = 0;
		gameObject.GetComponent<Animator>().SetBool ("Push", false);
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if(t >= 0.7f){
			StartFlag = true;
		}
		if(t > 100){
			t = 0;
		}
	}

	void OnMouseEnter(){
			if(!Camera.GetComponent<CameraMove>().tempFlag){
				if(StartFlag){
					gameObject.GetComponent<Animator>().SetBool ("Push", true);
				}
			}
	}
	
	void OnMouseExit(){
			if(!Camera.GetComponent<CameraMove>().tempFlag){
				if(StartFlag){
					gameObject.GetComponent<Animator>().SetBool ("Push", false);
				}
			}
	}
	
	void OnMouseOver(){
		if (Input.touchCount > 1) 
			return;

			if(!Camera.GetComponent<CameraMove>().tempFlag){
				if(StartFlag && !ColFlag){
					if(Input.GetMouseButtonUp(0)){
						// Only objects tagged GameStart react to a release; others only animate.
						if(gameObject.tag == "GameStart"){
							Camera.GetComponent<CameraMove>().GameStartFlag = true;
							ColFlag = true;
							AudioManager.Instance.PlaySE("StartButton");
							gameObject.GetComponent<Animator>().SetBool ("Push", false);
						}
					}
				}
			}
	}
}
