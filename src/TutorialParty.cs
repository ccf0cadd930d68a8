/*
 * Runs a one-time tutorial overlay in front of the main camera. Awake places it 1 unit ahead of
 * the camera, and Start shrinks the board and caps the frame rate at 30. Update then grows the
 * board over ChangeTime and pauses the game. On a tap release it clears the camera's Scene1
 * tutorial flag, resumes time, raises the frame rate to 60 and destroys itself.
 */
using UnityEngine;

public class TutorialParty : MonoBehaviour {
	
	GameObject Camera;
	GameObject Arrow1;
	GameObject Board;

	public bool TapFlag1;
	public bool TapFlag2;
	int Count;
	float t1;
	public bool SizeFlag;
	private bool SEFlag;
	float ChangeTime = 0.2f;	//[s]
	
	// Use this for initialization
	void Awake () {
		Camera = GameObject.FindWithTag ("MainCamera");
		transform.position = new Vector3 (Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z + 1.0f);
	}

	// Use this for initialization
	void Start () {
		Arrow1 = transform.FindChild ("arrow1").gameObject;
		Board = transform.FindChild ("Board").gameObject;
		
		Board.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		
		TapFlag1 = true;
		TapFlag2 = false;
		t1 = 0;
		SizeFlag = false;

		Arrow1.transform.renderer.enabled = false;
		Application.targetFrameRate = 30;
		SEFlag = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(SizeFlag==false){
			// SEFlag limits the arrow sound to the first growth frame.
			if(SEFlag){
				AudioManager.Instance.PlaySE("Yajirusi");
				SEFlag=false;
			}
			t1 += Time.deltaTime;
			// Clamping stops the scale from overshooting once t1 passes ChangeTime.
			if(t1 > ChangeTime){
				t1 = ChangeTime;
			}
			Board.transform.localScale = new Vector3 (0.01f + 1.0f*t1/ChangeTime,0.01f + 1.0f*t1/ChangeTime,0.01f + 1.0f*t1/ChangeTime);
			// Scale is 0.01 + t1 / 0.2, so 0.9 is reached near t1 = 0.178 s, after which the board
			// snaps to full size and growth ends.
			if(Board.transform.localScale.x>=0.9f){
				Board.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				SizeFlag = true;
				Arrow1.transform.renderer.enabled = true;
				Camera.GetComponent<Scene1>().GameStartFlag = true;
			}
		}
		if(SizeFlag){
			// This runs every frame until the tap sets TapFlag2, so the game stays paused.
			if(TapFlag2==false){
				Time.timeScale = 0;	//ゲーム停止	
			}
			Count++;
			// Count must pass 10 frames after growth ends, so a release in the first frames is
			// ignored.
			if (TapFlag1 && Count > 10 && Input.GetMouseButtonUp(0)) {
				Camera.GetComponent<Scene1>().TutorialFlag = false;
				TapFlag1 = false;
				TapFlag2 = true;
				Time.timeScale = 1;	//ゲーム開始
				Application.targetFrameRate = 60;
				Destroy(this.gameObject);
			}
		}
	}
}
