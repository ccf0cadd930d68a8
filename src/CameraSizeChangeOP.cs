/*
 * Starts the opening scene: it frees unused assets and sizes the camera from the screen ratio. It
 * then fades the black "white" cover to clear, and at that point enables op1's Animator and sets
 * its story_OP1 FinishFlag.
 */
using UnityEngine;

public class CameraSizeChangeOP : MonoBehaviour {
	
	public float ScreenX;
	public float ScreenY;
	public float Aspect;
	public GameObject DeadIllust;
	/// <summary>
	/// With a 0.02 s step, step n removes n/3000 of alpha, so the cover clears after about 77
	/// steps, roughly 1.5 s.
	/// </summary>
	private float FadeTime = 60.0f;
	private float t;
	public Color alpha;
	public bool tempFlag;
	public GameObject op_one;

	void  Awake (){
		Resources.UnloadUnusedAssets();
		Time.timeScale = 1.0f;
		op_one = GameObject.Find("op1");
		DeadIllust = transform.FindChild("white").gameObject;
		DeadIllust.renderer.material.color = new Color(0,0,0, 1);
		alpha = new Color(0,0,0,1);
		ScreenX = Screen.width;
		ScreenY = Screen.height;
		Aspect = ScreenY / ScreenX;
		// 0.5625 gives 9.6 * 0.5625 = 5.4, and 0.75 gives 7.2.
		if(Aspect < 0.5625){
			camera.orthographicSize = 5.39f;
		}else{
			camera.orthographicSize = 9.6f * Aspect;
		}
		tempFlag = true;
	}
	void  FixedUpdate (){
		// DeadIllustのアルファが0になるまで、時間と共に透明にする
		if(tempFlag){
			t += Time.deltaTime;
			if(DeadIllust.renderer.material.color.a != 0){
				DeadIllust.renderer.material.color -= alpha * t / FadeTime;
				if(DeadIllust.renderer.material.color.a < 0){
					DeadIllust.renderer.material.color = new Color(0,0,0,0);
				}
			}
			if(DeadIllust.renderer.material.color.a == 0){
				tempFlag = false;
				op_one.GetComponent<Animator>().enabled = true;
				op_one.transform.GetComponent<story_OP1>().FinishFlag = true;
			}
		}
	}
}
