/*
 * Drives one button on the pause screen. The Push child highlights while the pointer is over the
 * button or the mouse is held, and a release acts on the parent Pose screen according to the
 * GameObject's name. Cancel restores Time.timeScale, hides the ad and destroys the parent, while
 * Menu hides the ad and loads StageSelect. Right and Left page the screen with ScreenChange(1) or
 * ScreenChange(-1).
 */
using UnityEngine;

public class PoseButton : MonoBehaviour {

	//変数設定
	//ボタン画像orNone
	GameObject NonPush;
	GameObject Push;

	GameObject Pose;


	private float t1; //時間調整
	private bool StartFlag;

	void Awake (){
		NonPush = transform.FindChild ("NonPush").gameObject;
		Push = transform.FindChild ("Push").gameObject;
		Pose = this.transform.parent.gameObject;
	}

	// Use this for initialization
	void Start () {
		StartFlag = false;
		t1 = 0.0f;
		Push.renderer.enabled = false;   
		NonPush.renderer.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		// t1 counts frames, not seconds, so it is 1 after the first Update and StartFlag turns on
		// at once; the reset at 100 does not clear StartFlag.
		t1 += 1;

		if (!StartFlag) {
			Push.renderer.enabled = false;
		}
		
		if (t1 >= 0.9f) {
			StartFlag = true;
		}
		
		//timeがめっちゃ大きくなると変になるからリセット
		if (t1 > 100) {
			t1 = 0.0f;
		}

		NonPush.renderer.enabled = true;
	}
	
	void OnMouseEnter (){
		//ポインタが来たら反転画像
		if (StartFlag) {
			Push.renderer.enabled = true;
		}
	}
	void OnMouseExit (){
		//ポインタ外れたら反転画像をやめる
		if (StartFlag) {
			Push.renderer.enabled = false;
		}
	}	

	void OnMouseOver() {

		 if (Input.touchCount>1) return;

		if (StartFlag) {
			if (Input.GetMouseButton (0)) {
				Push.renderer.enabled = true;
			}
			
			if (Input.GetMouseButtonUp (0)) {
				//閉じるボタン
				if (this.gameObject.name == "Cancel") {
					Time.timeScale = 1.0f;
					AudioManager.Instance.PlaySE ("Cancel");
					OmotenashiManager.instance.HideAd();
					Destroy (Pose);
				}else if (this.gameObject.name == "Menu") {
					AudioManager.Instance.PlaySE ("Menu");
					OmotenashiManager.instance.HideAd();
					Application.LoadLevel("StageSelect");
				}else if (this.gameObject.name == "Right") {
					AudioManager.Instance.PlaySE ("Yajirusi");
					Pose.GetComponent<Pose>().ScreenChange(1);
				}else if (this.gameObject.name == "Left") {
					AudioManager.Instance.PlaySE ("Yajirusi");
					Pose.GetComponent<Pose>().ScreenChange(-1);
				}else{
				}
				
				Push.renderer.enabled = false;
				
			}
			
		}
	}
}
