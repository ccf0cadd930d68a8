/*
 * Builds and runs a pause screen in front of the main camera from the MISSION component on that
 * camera. Awake chooses which stage and mission sprites to show and where to put them, and Start
 * shows the board and paw icons. ScreenChange, driven by PoseButton with +1 or -1, pages through
 * five pages: page 0 is the stage and mission summary, and pages 1 to 4 each show one Ex and ExP
 * child pair. Escape, like PoseButton's Cancel, restores Time.timeScale to 1, hides the ad and
 * destroys the screen.
 */
using UnityEngine;

public class Pose : MonoBehaviour {

	//変数設定
	GameObject Camera;

	GameObject M1;
	GameObject M2;
	GameObject M3;
	
	GameObject N1;
	GameObject N2;
	GameObject N3;

	GameObject S1;
	GameObject S2;
	GameObject S3;
	GameObject S4;
	GameObject S5;
	GameObject S6;

	GameObject MC1;
	GameObject MC2;
	GameObject MC3;
	GameObject MC4;
	GameObject MC5;
	GameObject MC6;
	GameObject MC7;

	GameObject SNow;
	GameObject MC1Now;
	GameObject MC2Now;
	GameObject MC3Now;

	GameObject ExNow;
	GameObject ExPNow;

	GameObject NBoard;
	
	/// <summary>
	/// Content type codes read from MISSION; they decide which missionN child each of the three
	/// slots uses.
	/// </summary>
	int M1C;
	int M2C;
	int M3C;
	
	//右・左フラグ
	public int State;
	
	float t;
	float debug;
	
	void Awake () {

		// Ad is shown as soon as the screen exists; PoseButton hides it on Cancel or Menu, Update on Escape.
		OmotenashiManager.instance.ShowAd (4);

		Camera = GameObject.FindWithTag ("MainCamera");

		M1 = transform.FindChild ("m1").gameObject;
		M2 = transform.FindChild ("m2").gameObject;
		M3 = transform.FindChild ("m3").gameObject;

		N1 = transform.FindChild ("nikukyu1").gameObject;
		N2 = transform.FindChild ("nikukyu2").gameObject;
		N3 = transform.FindChild ("nikukyu3").gameObject;
		
		// The mission sprites are later placed relative to this position, so it must be set before
		// them.
		transform.position = new Vector3 (Camera.transform.position.x, 
		                                  Camera.transform.position.y + 0.6f, 
		                                  Camera.transform.position.z + 1.0f);
		
		// Everything is hidden first, and only the parts the current stage needs are switched back
		// on; the paw icons stay hidden until Start.
		M1.renderer.enabled = false;
		M2.renderer.enabled = false;
		M3.renderer.enabled = false;
		N1.renderer.enabled = false;
		N2.renderer.enabled = false;
		N3.renderer.enabled = false;
		
		//問題ステージを探す
		if (Camera.GetComponent<MISSION> ().StageNumber == 1) {
			SNow = transform.FindChild ("Stage1").gameObject;
		} else if (Camera.GetComponent<MISSION> ().StageNumber == 2) {
			SNow = transform.FindChild ("Stage2").gameObject;
		} else if (Camera.GetComponent<MISSION> ().StageNumber == 3) {
			SNow = transform.FindChild ("Stage3").gameObject;
		} else if (Camera.GetComponent<MISSION> ().StageNumber == 4) {
			SNow = transform.FindChild ("Stage4").gameObject;
		} else if (Camera.GetComponent<MISSION> ().StageNumber == 5) {
			SNow = transform.FindChild ("Stage5").gameObject;
		} else if (Camera.GetComponent<MISSION> ().StageNumber == 6) {
			SNow = transform.FindChild ("Stage6").gameObject;
		}  else {
			
		}
		
		SNow.renderer.enabled = true;

		//問題ミッションを表示
		if (Camera.GetComponent<MISSION> ().Mission1Flag == 1) {
			M1.renderer.enabled = true;
		}
		if (Camera.GetComponent<MISSION> ().Mission2Flag == 1) {
			M2.renderer.enabled = true;
		}
		if (Camera.GetComponent<MISSION> ().Mission3Flag == 1) {
			M3.renderer.enabled = true;
		}
		
		M1C = Camera.GetComponent<MISSION> ().Mission1ContentType;
		M2C = Camera.GetComponent<MISSION> ().Mission2ContentType;
		M3C = Camera.GetComponent<MISSION> ().Mission3ContentType;
		
		//ミッション内容①
		if (M1C == 1) {
			MC1Now = transform.FindChild ("mission1").gameObject;
		} else if (M1C == 2) {
			MC1Now = transform.FindChild ("mission2").gameObject;
		} else if (M1C == 3) {
			MC1Now = transform.FindChild ("mission3").gameObject;
		} else if (M1C == 6) {
			MC1Now = transform.FindChild ("mission7").gameObject;
		}
		
		MC1Now.renderer.enabled = true;

		// Slot 1 sits 3 units left of the screen's centre and 0.7 below it.
		MC1Now.transform.position = new Vector3 (transform.position.x - 3.0f, transform.position.y - 0.7f, transform.position.z);

		//ミッション内容②

		//デフォルト内容
		if (M2C == 1) {
			MC2Now = transform.FindChild ("mission1").gameObject;
		} else if (M2C == 2) {
			MC2Now = transform.FindChild ("mission2").gameObject;
		} else if (M2C == 3) {
			MC2Now = transform.FindChild ("mission3").gameObject;
		} else if (M2C == 4 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber == 2) {
			MC2Now = transform.FindChild ("mission4").gameObject;
		} else if (M2C == 4 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber == 3) {
			MC2Now = transform.FindChild ("mission5").gameObject;
		} else if (M2C == 4 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber == 6) {
			MC2Now = transform.FindChild ("mission6").gameObject;
		} else if (M2C == 6) {
			MC2Now = transform.FindChild ("mission7").gameObject;
		}
		
		// Slots that resolve to the same child share one object. With M1C and M2C both 1, MC1Now
		// and MC2Now are both mission1, and the last position set wins.
		MC2Now.renderer.enabled = true;

		// Slot 2 is centred and sits only 0.4 below, higher than the side slots.
		MC2Now.transform.position = new Vector3 (transform.position.x, transform.position.y - 0.4f, transform.position.z);

		//ミッション内容③

		//デフォルト内容
		if (M3C == 1) {
			MC3Now = transform.FindChild ("mission1").gameObject;
		} else if (M3C == 2) {
			MC3Now = transform.FindChild ("mission2").gameObject;
		} else if (M3C == 3) {
			MC3Now = transform.FindChild ("mission3").gameObject;
		} else if (M3C == 4 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber == 2) {
			MC3Now = transform.FindChild ("mission4").gameObject;
		} else if (M3C == 4 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber == 3) {
			MC3Now = transform.FindChild ("mission5").gameObject;
		} else if (M3C == 4 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber == 6) {
			MC3Now = transform.FindChild ("mission6").gameObject;
		} else if (M3C == 5 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber2 == 2) {
			MC3Now = transform.FindChild ("mission4").gameObject;
		} else if (M3C == 5 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber2 == 3) {
			MC3Now = transform.FindChild ("mission5").gameObject;
		} else if (M3C == 5 && Camera.GetComponent<MISSION> ().CatsAliveJudgeNumber2 == 6) {
			MC3Now = transform.FindChild ("mission6").gameObject;
		} else if (M3C == 6) {
			MC3Now = transform.FindChild ("mission7").gameObject;
		}
		
		MC3Now.renderer.enabled = true;
		
		// Slot 3 mirrors slot 1 on the right, 3 units right of centre.
		MC3Now.transform.position = new Vector3 (transform.position.x + 3.0f, transform.position.y - 0.7f, transform.position.z);
		
	}
	
	// Use this for initialization
	void Start () {
		
		State = 0;
		
		// Start runs after Awake, so the board and paw icons appear only once the stage and
		// missions have been chosen; page 0 is what shows first.
		NBoard = transform.FindChild ("Board").gameObject;
		NBoard.renderer.enabled = true;
		
		N1.renderer.enabled = true;
		N2.renderer.enabled = true;
		N3.renderer.enabled = true;
		
		// These start as the page 1 pair because cases 2 and 3 of ScreenChange hide ExNow and
		// ExPNow before assigning them.
		ExNow = this.transform.FindChild ("Ex1").gameObject;
		ExPNow = this.transform.FindChild ("ExP1").gameObject;
		
		ExNow.renderer.enabled = false;
		ExPNow.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Update still runs while Time.timeScale is 0, so Escape works during a pause; the scale
		// is set back to 1 before the screen is destroyed.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Time.timeScale = 1.0f;
			AudioManager.Instance.PlaySE ("Cancel");
			OmotenashiManager.instance.HideAd();
			Destroy (this.gameObject);
		}
	}
	
	//右左フラグによって、説明を変更する関数
	public void ScreenChange(int Flag){
		
		// Flag is added and the result is wrapped, not taken modulo. From 4, +1 gives 5 and wraps
		// to 0; from 0, -1 gives -1 and wraps to 4. Any sum outside the range lands on 0 or 4.
		State = State + Flag;

		if (State < 0) {
			State = 4;
		}else if(State > 4){
			State = 0;
		}
		
		switch (State) {
		// Summary page: it restores what Awake showed, re-checking the mission flags, and hides
		// every Ex and ExP child by name. ExNow is left pointing at the last explanation pair.
		case 0:

			N1.renderer.enabled = true;
			N2.renderer.enabled = true;
			N3.renderer.enabled = true;
			
			SNow.renderer.enabled = true;

			if (Camera.GetComponent<MISSION> ().Mission1Flag == 1) {
				M1.renderer.enabled = true;
			}
			if (Camera.GetComponent<MISSION> ().Mission2Flag == 1) {
				M2.renderer.enabled = true;
			}
			if (Camera.GetComponent<MISSION> ().Mission3Flag == 1) {
				M3.renderer.enabled = true;
			}
			
			MC1Now.renderer.enabled = true;
			MC2Now.renderer.enabled = true;
			MC3Now.renderer.enabled = true;

			this.transform.FindChild("Ex1").renderer.enabled = false;
			this.transform.FindChild("ExP1").renderer.enabled = false;
			this.transform.FindChild("Ex2").renderer.enabled = false;
			this.transform.FindChild("ExP2").renderer.enabled = false;
			this.transform.FindChild("Ex3").renderer.enabled = false;
			this.transform.FindChild("ExP3").renderer.enabled = false;
			this.transform.FindChild("Ex4").renderer.enabled = false;
			this.transform.FindChild("ExP4").renderer.enabled = false;
			
			break;
		// Explanation pages hide the summary and the other three pairs, then point ExNow and
		// ExPNow at their own pair and show it. This lets the next page change hide the pair
		// through those fields.
		case 1:

			N1.renderer.enabled = false;
			N2.renderer.enabled = false;
			N3.renderer.enabled = false;
			
			SNow.renderer.enabled = false;
			
			M1.renderer.enabled = false;
			M2.renderer.enabled = false;
			M3.renderer.enabled = false;
			
			MC1Now.renderer.enabled = false;
			MC2Now.renderer.enabled = false;
			MC3Now.renderer.enabled = false;
			
			this.transform.FindChild("Ex2").renderer.enabled = false;
			this.transform.FindChild("ExP2").renderer.enabled = false;
			this.transform.FindChild("Ex3").renderer.enabled = false;
			this.transform.FindChild("ExP3").renderer.enabled = false;
			this.transform.FindChild("Ex4").renderer.enabled = false;
			this.transform.FindChild("ExP4").renderer.enabled = false;
			
			ExNow = this.transform.FindChild ("Ex1").gameObject;
			ExPNow = this.transform.FindChild ("ExP1").gameObject;
			
			ExNow.renderer.enabled = true;
			ExPNow.renderer.enabled = true;
			
			break;
		case 2:
			
			// Hides whichever pair the previous page showed; if that was this page's own pair, it
			// is shown again below.
			ExNow.renderer.enabled = false;
			ExPNow.renderer.enabled = false;
			
			N1.renderer.enabled = false;
			N2.renderer.enabled = false;
			N3.renderer.enabled = false;
			
			SNow.renderer.enabled = false;
			
			M1.renderer.enabled = false;
			M2.renderer.enabled = false;
			M3.renderer.enabled = false;
			
			MC1Now.renderer.enabled = false;
			MC2Now.renderer.enabled = false;
			MC3Now.renderer.enabled = false;
			
			this.transform.FindChild("Ex1").renderer.enabled = false;
			this.transform.FindChild("ExP1").renderer.enabled = false;
			this.transform.FindChild("Ex3").renderer.enabled = false;
			this.transform.FindChild("ExP3").renderer.enabled = false;
			this.transform.FindChild("Ex4").renderer.enabled = false;
			this.transform.FindChild("ExP4").renderer.enabled = false;
			
			ExNow = this.transform.FindChild ("Ex2").gameObject;
			ExPNow = this.transform.FindChild ("ExP2").gameObject;
			
			ExNow.renderer.enabled = true;
			ExPNow.renderer.enabled = true;
			break;
			
		case 3:
			
			ExNow.renderer.enabled = false;
			ExPNow.renderer.enabled = false;
			
			N1.renderer.enabled = false;
			N2.renderer.enabled = false;
			N3.renderer.enabled = false;
			
			SNow.renderer.enabled = false;
			
			M1.renderer.enabled = false;
			M2.renderer.enabled = false;
			M3.renderer.enabled = false;
			
			MC1Now.renderer.enabled = false;
			MC2Now.renderer.enabled = false;
			MC3Now.renderer.enabled = false;
			
			this.transform.FindChild("Ex1").renderer.enabled = false;
			this.transform.FindChild("ExP1").renderer.enabled = false;
			this.transform.FindChild("Ex2").renderer.enabled = false;
			this.transform.FindChild("ExP2").renderer.enabled = false;
			this.transform.FindChild("Ex4").renderer.enabled = false;
			this.transform.FindChild("ExP4").renderer.enabled = false;
			
			ExNow = this.transform.FindChild ("Ex3").gameObject;
			ExPNow = this.transform.FindChild ("ExP3").gameObject;
			
			ExNow.renderer.enabled = true;
			ExPNow.renderer.enabled = true;
			
			break;
			
		case 4:

			N1.renderer.enabled = false;
			N2.renderer.enabled = false;
			N3.renderer.enabled = false;

			SNow.renderer.enabled = false;
			
			M1.renderer.enabled = false;
			M2.renderer.enabled = false;
			M3.renderer.enabled = false;
			
			MC1Now.renderer.enabled = false;
			MC2Now.renderer.enabled = false;
			MC3Now.renderer.enabled = false;
			
			this.transform.FindChild("Ex1").renderer.enabled = false;
			this.transform.FindChild("ExP1").renderer.enabled = false;
			this.transform.FindChild("Ex2").renderer.enabled = false;
			this.transform.FindChild("ExP2").renderer.enabled = false;
			this.transform.FindChild("Ex3").renderer.enabled = false;
			this.transform.FindChild("ExP3").renderer.enabled = false;
			
			ExNow = this.transform.FindChild ("Ex4").gameObject;
			ExPNow = this.transform.FindChild ("ExP4").gameObject;
			
			ExNow.renderer.enabled = true;
			ExPNow.renderer.enabled = true;
			
			break;
			
		// Not reached, since State has already been wrapped into 0 to 4.
		default:
			break;
		}
	}
}
