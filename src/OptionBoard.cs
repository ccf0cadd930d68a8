/*
 * Runs the option board that sits 2 units in front of the main camera. After a 0.3 second delay, a
 * click or Escape closes it: it clears OptionFlag on the OptionBoardCreate of the object tagged
 * Option and makes the white overlay transparent. When another script sets ConfirmFlag, the board
 * shrinks from 0.65 to 0.1, swaps its buttons for the Confirm child, and grows to 0.75.
 * ConfirmCancelFlag runs the reverse, down from 0.75 and back up to about 0.65. Both transitions
 * share t1 and ConfirmScaleFlag as a two-phase timer, and ScaleChangingFlag keeps them apart.
 */
using UnityEngine;

public class OptionBoard : MonoBehaviour {

	//変数設定
	GameObject Camera;

	GameObject OptionCreate;
	GameObject Option;
	GameObject Back;
	GameObject Toiawase;
	GameObject Confirm;
	GameObject OptionScreen;
	GameObject Sound;
	public GameObject DeadIllust;

	private float t; //ActiveTimer
	private bool StartFlag; //Animation

	public bool ConfirmFlag; //ConfirmFlag
	private bool ConfirmScaleFlag; //ConfirmFlag
	/// <summary>
	/// True from the end of the confirm transition until the cancel transition finishes, while
	/// Confirm is showing; it blocks a new confirm and is required by the cancel branch.
	/// </summary>
	private bool ScaleChangingFlag; //ConfirmFlag
	public bool ConfirmCancelFlag;

	private GameObject Col;

	/// <summary>
	/// Length in seconds of each half of a transition; t1 is clamped to it, so t1 / ChangeTime runs
	/// from 0 to 1.
	/// </summary>
	private float ChangeTime;

	private float t1;

	void Awake (){

		Camera = GameObject.FindWithTag ("MainCamera");
		OptionCreate = GameObject.FindWithTag ("Option");

		//位置調整
		this.transform.position = new Vector3(Camera.transform.position.x , Camera.transform.position.y , Camera.transform.position.z + 2.0f);
	}

	// Use this for initialization
	void Start () {
		DeadIllust = GameObject.FindWithTag ("MainCamera").transform.FindChild ("OptionCreate").gameObject.transform.FindChild ("white").gameObject;
		t = 0.0f;
		StartFlag = false;

		Back = transform.FindChild ("Back").gameObject;
		Toiawase = transform.FindChild ("Toiawase").gameObject;
		OptionScreen = transform.FindChild ("OptionScreen").gameObject;
		Option = transform.FindChild ("option2").gameObject;
		Confirm = transform.FindChild ("Confirm").gameObject;
		Sound = transform.FindChild ("Sound").gameObject;

		Col = transform.FindChild ("Col2").gameObject;

		Confirm.SetActive (false);
		ConfirmFlag = false;
		ConfirmScaleFlag = false;
		ScaleChangingFlag = false;

		ChangeTime = 0.1f;
		t1 = 0.0f;

		Col.SetActive(false);
	}
	
	void FixedUpdate () {

		// Escape is polled every physics step and closes the board as OnMouseOver does, also
		// resetting t_escape on the camera's CameraSizeChangeMenu; StartFlag is cleared before
		// Destroy, so a later step in the same frame skips this block.
		if (StartFlag && Input.GetKey (KeyCode.Escape)) {
			Camera.transform.GetComponent<CameraSizeChangeMenu> ().t_escape = 0.0f;
			AudioManager.Instance.PlaySE ("Menu");
			OptionCreate.GetComponent<OptionBoardCreate> ().OptionFlag = false;
			DeadIllust.renderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
			StartFlag = false;
			Destroy (this.gameObject);
		}

		//質問フラグ立ってないときはStart時からコライダーつける
		if (!ConfirmFlag) {
			//オプションボタンが非アクティブになってからtimeをたす
			t += Time.deltaTime;
			
			//timeが0.3足してから（非アクティブ）コライダーつけてアニメさせる
			if (t >= 0.3f) {
				StartFlag = true;
			}
			//timeがめっちゃ大きくなると変になるからリセット
			if (t > 100) {
				t = 0.0f;
			}
		} else if (ConfirmFlag && !ScaleChangingFlag) {

			if(!ConfirmScaleFlag){
				//オプションボタンが非アクティブになってからtimeをたす
				t1 += Time.deltaTime;

				Col.SetActive(true);

				// Shrink half: 0.65 - 0.55 * t1 / 0.1, so t1 = 0.05 gives 0.375 and a clamped t1 =
				// 0.1 gives 0.1. Once the scale is below 0.12, the else snaps it to 0.1, hides the
				// buttons, shows Confirm and restarts t1 for the grow half.
				if (this.transform.localScale.x >= 0.12) {
					
					if(t1 > ChangeTime){
						t1 = ChangeTime;
					}
					
					this.transform.localScale = new Vector3 (0.65f - 0.55f * t1 / ChangeTime, 0.65f - 0.55f * t1 / ChangeTime, 0.65f - 0.55f * t1 / ChangeTime);
				} else {
					this.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);

					Toiawase.SetActive (false);
					OptionScreen.SetActive (false);
					Option.SetActive (false);
					Back.SetActive (false);
					Sound.SetActive (false);
					
					ConfirmScaleFlag = true;

					Confirm.SetActive (true);

					t1 = 0.0f;
				}
			}else if(ConfirmScaleFlag){
				
				//オプションボタンが非アクティブになってからtimeをたす
				t1 += Time.deltaTime;

				// Grow half: 0.1 + 0.65 * t1 / 0.1 reaches 0.75 at the clamp, which passes 0.735,
				// so the next step snaps to 0.75 and ends the confirm transition with Confirm
				// still showing.
				if (this.transform.localScale.x <= 0.735) {

					if(t1 > ChangeTime){
						t1 = ChangeTime;
					}
					
					this.transform.localScale = new Vector3 (0.1f + 0.65f * t1 / ChangeTime, 0.1f + 0.65f * t1 / ChangeTime, 0.1f + 0.65f * t1 / ChangeTime);
				} else {
					this.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);

					ScaleChangingFlag = true;
					ConfirmFlag = false;
					ConfirmScaleFlag = false;

					Col.SetActive(false);

					t1 = 0.0f;
				}
			}
		}

		//ConfirmFlagがあるない関係なく、キャンセルしたときは別処理
		if (ConfirmCancelFlag && ScaleChangingFlag) {
			
			if(!ConfirmScaleFlag){
				//オプションボタンが非アクティブになってからtimeをたす
				t1 += Time.deltaTime;
				
				if (this.transform.localScale.x >= 0.12) {

					Col.SetActive(true);

					if(t1 > ChangeTime){
						t1 = ChangeTime;
					}
					
					this.transform.localScale = new Vector3 (0.75f - 0.65f * t1 / ChangeTime, 0.75f - 0.65f * t1 / ChangeTime, 0.75f - 0.65f * t1 / ChangeTime);
				} else {
					this.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);

					Toiawase.SetActive (true);
					OptionScreen.SetActive (true);
					Option.SetActive (true);
					Back.SetActive (true);
					Sound.SetActive (true);

					ConfirmScaleFlag = true;

					Confirm.SetActive (false);

					t1 = 0.0f;
				}
			}else if(ConfirmScaleFlag){
				
				//オプションボタンが非アクティブになってからtimeをたす
				t1 += Time.deltaTime;
				
				// The else ends the transition without setting the scale, so the board keeps its
				// last computed value, above 0.635 and at most 0.65.
				if (this.transform.localScale.x <= 0.635) {

					if(t1 > ChangeTime){
						t1 = ChangeTime;
					}
					
					this.transform.localScale = new Vector3 (0.1f + 0.55f * t1 / ChangeTime, 0.1f + 0.55f * t1 / ChangeTime, 0.1f + 0.55f * t1 / ChangeTime);
				} else {
					
					ScaleChangingFlag = false;
					ConfirmCancelFlag = false;
					ConfirmScaleFlag = false;

					Col.SetActive(false);

					t1 = 0.0f;
				}
			}
		}
	}

	void OnMouseOver() {

		 if (Input.touchCount>1) return;

		if (StartFlag && Input.GetMouseButtonUp(0)){
			AudioManager.Instance.PlaySE ("Menu");
			OptionCreate.GetComponent<OptionBoardCreate> ().OptionFlag = false;
			DeadIllust.renderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
			StartFlag = false;
			Destroy (this.gameObject);
		}

	}
}
