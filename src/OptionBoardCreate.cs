/*
 * Makes this object the button that opens the option board. After 0.3 seconds it accepts a press
 * and plays the Push animation while the button is held. On release it dims the white child to
 * alpha 0.4 and instantiates OptionScreen. OptionFlag blocks further presses until OptionBoard
 * clears it on close.
 */
using UnityEngine;

public class OptionBoardCreate : MonoBehaviour {

	private float t; //時間をためてく
	private bool StartFlag; //完成時のFlag
	public GameObject OptionScreen;
	public GameObject DeadIllust;

	//Optionの表示・非表示フラグ
	public bool OptionFlag;

	//StageSelectScriptの表示・非表示フラグ
	public bool StageSelectFlag;

	// Use this for initialization
	void Start () {

		DeadIllust = transform.FindChild ("white").gameObject;
		DeadIllust.renderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
		t = 0.0f;
		StartFlag = false;
		GetComponent<Animator>().SetBool ("Push", false);

		//スタート時はOptionを表示しないようにfalse
		OptionFlag = false;

		//stageselectのスクリプトもfalse
		StageSelectFlag = false;
	
	}
	
	// Update is called once per frame
	void Update () {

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
	}

	void OnMouseExit (){
		if (!OptionFlag && StartFlag) {
			GetComponent<Animator>().SetBool ("Push", false);
		}
	}
	
	void OnMouseOver() {

		 if (Input.touchCount>1) return;

		if (!StageSelectFlag && !OptionFlag) {
			//ホバー時のアニメーションづけ
			if (StartFlag && Input.GetMouseButton (0)) {
				GetComponent<Animator>().SetBool ("Push", true);
			}

			//クリック時、Optionボードを生成
			if (StartFlag && Input.GetMouseButtonUp (0)) {
				AudioManager.Instance.PlaySE ("StartButton");
				GetComponent<Animator>().SetBool ("Push", false);
				OptionFlag = true;
		
				DeadIllust.renderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0.4f);

				Instantiate (OptionScreen);

				// StartFlag is cleared here, but Update sets it again on the next frame because t
				// is still at least 0.3, so OptionFlag is what stops a second board.
				StartFlag = false;
			}
		}
	}
}
