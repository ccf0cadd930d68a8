using UnityEngine;
//オプションボタンのスクリプト
/// <summary>
/// Option button: opens one option board and blocks itself and the GameStart button while
/// OptionFlag is set.
/// </summary>
public class Option : MonoBehaviour {
	float t;
	bool StartFlag;
	public bool ColFlag;
	public bool OptionFlag;
	public GameObject OptionPlate;
	public GameObject GameStart;

	// Use this for initialization
	void Start () {
		t = 0F;	
		StartFlag = false;
		ColFlag = false;
		GetComponent<Animator> ().SetBool ("Push", false);
		GameStart = GameObject.FindWithTag ("GameStart");
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		
		if (t >= 0.7F) {
			StartFlag=true;		
		}
		if (t > 100F) {
			t = 0;			
		}

		// Applied every frame, so whatever closes the board must clear OptionFlag to turn both
		// colliders back on.
		if (OptionFlag==false) {
						collider2D.enabled =true;
			GameStart.collider2D.enabled =true;
				} else {
			collider2D.enabled=false;
			GameStart.collider2D.enabled =false;
				}

	}
	//マウスカーソルが上に乗った時にアニメーション開始//
	void OnMouseEnter(){

		if (StartFlag == true) {
						GetComponent<Animator> ().SetBool ("Push", true);
				}
	}
	
	//マウスカーソルが上から退いた時にアニメーション終了//
	void OnMouseExit(){
		if (StartFlag == true) {
					GetComponent<Animator> ().SetBool ("Push", false); 
			
		}
			
			
	}

	void OnMouseOver(){
		if(Input.touchCount >1){return;}
		// ColFlag is never cleared in this script, so the button opens the board only once unless
		// other code resets it.
		if (StartFlag == true && ColFlag == false && OptionFlag == false) {
									
						if (Input.GetMouseButtonUp (0)) {
				ColFlag=true;
				OptionFlag=true;
									Instantiate (OptionPlate);	
						}
				}
	}
}
