/*
 * Opens the ending scene by sizing the camera to the screen aspect, in the same way as the start
 * screen, then fading an opaque black overlay to clear over FixedUpdate steps. When opacity
 * reaches zero it enables the Animator on the object named "1" and sets its story_ED1.FinishFlag.
 * This happens once, since tempFlag is cleared at that point.
 */
using UnityEngine;

public class CameraSizeChangeED : MonoBehaviour {
	//解析度関係
	public float ScreenX,ScreenY;
	public float Aspect;
	//白みがかるやつ
	public GameObject DeadIllust;
	//時間計測用
	private float t;
	//白からいろんな色にしたいので
	public Color alpha;
	//フェードイン終わったかどうかのフラグ
	public bool tempFlag;
	private float FadeTime = 60f;
	public GameObject ed_one;

	void Awake () {
		Resources.UnloadUnusedAssets ();
		Time.timeScale = 1;
		ed_one = GameObject.Find ("1");
		DeadIllust = transform.FindChild("white").gameObject;
		DeadIllust.renderer.material.color = new Color(0f,0f,0f,1f);
		alpha = new Color(0,0,0,1);
		ScreenX = Screen.width;//横幅
		ScreenY = Screen.height;//縦
		Aspect = ScreenY / ScreenX;//アスペクト比を取得する
		
		//カメラのサイズをアスペクト比に合わせて変更する
		if (Aspect < 0.5625f) {
			camera.orthographicSize = 5.39f;
		} else {
			camera.orthographicSize = 9.6f * Aspect;
		}
		tempFlag = true;
	}

	//フェードインをする
	void FixedUpdate(){
		if (tempFlag) {
			//タイムプラス
			t += Time.deltaTime;
			//だんだん目に優しい色になる
			if (DeadIllust.renderer.material.color.a != 0) {
				// The step grows with t, so the fade speeds up; the clamp keeps zero exact for the
				// check below.
				DeadIllust.renderer.material.color = DeadIllust.renderer.material.color - alpha * t / FadeTime;
				if (DeadIllust.renderer.material.color.a < 0) {
					DeadIllust.renderer.material.color = new Color(0f,0f,0f,0f);
				}
			}
			//フェードが終わったら
			if (DeadIllust.renderer.material.color.a == 0) {
				tempFlag = false;
				ed_one.GetComponent<Animator>().enabled = true;
				ed_one.transform.GetComponent<story_ED1>().FinishFlag = true;
			}
		}
	}
}
