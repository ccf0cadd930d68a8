/*
 * Toggles the AudioManager's SoundSwitch. A release on the unpushed button sets the switch and
 * stops music and effects; a release on the pushed button clears it and plays menu music. PushFlag
 * and the Animator's "Push" bool follow the switch, which is read at Start. After each toggle
 * StartFlag stays off until 0.3 s pass, so one click cannot flip the switch twice. Hovering moves
 * the button between y 0.82 and 0.85.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	private float t;
	private bool StartFlag;
	private bool PushFlag;

	//WebGLのやつ
	public string url;

	private AudioManager audiomanager;

	// Use this for initialization
	void Start () {
		t = 0;
		GetComponent<Animator>().SetBool("Push",false);
		audiomanager = GameObject.FindWithTag("AudioManager").gameObject.GetComponent<AudioManager>();
		//押されて無かったら
		if (!audiomanager.SoundSwitch) {
			GetComponent<Animator>().SetBool("Push",false);
		} 
		//押されていたら
		else {
			GetComponent<Animator>().SetBool("Push",true);
			PushFlag = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	//時間プラス
		t += Time.deltaTime;
		
		//インターバル時間
		if (t >= 0.3f) {
			StartFlag = true;
		}
		// Wrapping keeps t small; any value past 0.3 has already set StartFlag.
		if(t > 100){
			t = 0;
		}
	}

	void OnMouseEnter(){
		//何かあるかな
		if (StartFlag) {
			transform.localPosition = new Vector3(transform.localPosition.x, 0.82f, transform.localPosition.z);
		}
	}
	void OnMouseExit(){
		//何かあるかな
		if (StartFlag) {
			transform.localPosition = new Vector3(transform.localPosition.x, 0.85f, transform.localPosition.z);
		}
	}
	void OnMouseOver () {

		//マルチタッチの防止
		if(Input.touchCount > 1){
			return;
		}

		//何かあるかな
		if (StartFlag) {
			//押しているとき
			if(Input.GetMouseButton(0)) {
				transform.localPosition = new Vector3(transform.localPosition.x, 0.82f, transform.localPosition.z);
			}
			//押していないとき
			if (Input.GetMouseButtonUp (0) && !PushFlag) {
				AudioManager.Instance.PlaySE("StartButton");
				StartFlag = false;
				t = 0f;
				audiomanager.SoundSwitch = true;
				audiomanager.StopBGM();
				audiomanager.StopSE();
				GetComponent<Animator>().SetBool("Push",true);
				transform.localPosition = new Vector3(transform.localPosition.x, 0.85f, transform.localPosition.z);
				PushFlag = true;
				
			}

			//サウンドが鳴っていたら
			else if (Input.GetMouseButtonUp (0) && PushFlag) {
				AudioManager.Instance.PlaySE("StartButton");
				StartFlag = false;
				t = 0f;
				audiomanager.SoundSwitch = false;
				AudioManager.Instance.PlayBGM("bgm_menu");
				GetComponent<Animator>().SetBool("Push",false);
				transform.localPosition = new Vector3(transform.localPosition.x, 0.85f, transform.localPosition.z);
				PushFlag = false;
			}
		}
	}
}
