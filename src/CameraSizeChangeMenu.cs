/*
 * Sets up the menu scene on load: it finds the menu objects by name and tag, sizes the
 * orthographic camera from the screen's height-to-width ratio, and moves or rescales each object
 * to fixed values. FixedUpdate then fades the black cover child named "white" from opaque to
 * clear. On Android, once 0.3 s have passed, holding Escape sets PushFlag on e9's TitleBack,
 * unless the option board is open or SelectFlag is set. The fade depends on the cover colour, the
 * alpha step and tempFlag that Awake sets first.
 */
using UnityEngine;

public class CameraSizeChangeMenu : MonoBehaviour {

	public float ScreenX;
	public float ScreenY;
	public float Aspect;
	public GameObject DeadIllust;
	private GameObject OptionCreate;
	private GameObject Chara1;
	private GameObject Chara2;
	private GameObject Chara3;
	private GameObject Chara4;
	private GameObject Chara5;
	private GameObject Chara6;
	private GameObject DB;
	private GameObject e1;
	private GameObject e2;
	private GameObject e3;
	private GameObject e4;
	private GameObject e5;
	private GameObject e6;
	private GameObject e7;
	private GameObject e8;
	private GameObject e7_bottom;
	private GameObject e7_up;
	private GameObject e9;
	private GameObject e10;
	private GameObject startset;
	private GameObject Option;
	private GameObject StageSelectObject;
	/// <summary>
	/// Divides the growing elapsed time in each fade step, so a larger value slows the fade.
	/// </summary>
	private float FadeTime = 5.0f;
	private float t;
	/// <summary>
	/// Seconds since load; it is never reset, so the 0.3 s Escape delay applies only once.
	/// </summary>
	public float t_escape;
	private Color alpha;
	/// <summary>
	/// True while the cover is fading; cleared once its alpha is exactly 0.
	/// </summary>
	public bool tempFlag;
	public bool SelectFlag;
	
	void  Awake (){
		// Restores normal time scale so Time.deltaTime, which drives the fade and the Escape
		// delay, runs at full speed even if timeScale was changed before this scene.
		Time.timeScale = 1.0f;
		OptionCreate = GameObject.FindWithTag ("Option");
		Chara1 = GameObject.Find ("CharacterSelect1");
		Chara2 = GameObject.Find ("CharacterSelect2");
		Chara3 = GameObject.Find ("CharacterSelect3");
		Chara4 = GameObject.Find ("CharacterSelect4");
		Chara5 = GameObject.Find ("CharacterSelect5");
		Chara6 = GameObject.Find ("CharacterSelect6");
		DB = GameObject.Find ("DB");
		e1 = GameObject.Find ("e1");
		e2 = GameObject.Find ("e2");
		e3 = GameObject.Find ("e3");
		e4 = GameObject.Find ("e4");
		e5 = GameObject.Find ("e5");
		e6 = GameObject.Find ("e6");
		e7 = GameObject.Find ("e7");
		e8 = GameObject.Find ("e8");
		e7_bottom = GameObject.Find ("e7_bottom");
		e7_up = GameObject.Find ("e7_up");
		e9 = GameObject.Find("e9");
		e10 = GameObject.Find ("e10");
		startset = GameObject.Find ("StartSet1");
		Option = GameObject.Find ("OptionCreate");
		StageSelectObject = GameObject.Find ("StageSelectObject");
		DeadIllust = transform.FindChild("white").gameObject;
		// The fade subtracts only alpha, so the cover stays black while it clears.
		DeadIllust.renderer.material.color = new Color(0,0,0, 1);
		alpha = new Color(0,0,0,1);
		ScreenX = Screen.width;
		ScreenY = Screen.height;
		// Height over width: a 1920x1080 landscape screen gives 0.5625, and a 1024x768 one gives
		// 0.75.
		Aspect = ScreenY / ScreenX;
		// Below 0.5625 the size is 6.5. Up to 0.63 it scales with the ratio, so 0.6 gives 11.57699
		// * 0.6 ≈ 6.95. From 0.63 up it is 7.
		if(Aspect < 0.5625){
			camera.orthographicSize = 6.5f;
		}else if(Aspect < 0.63){
			camera.orthographicSize = 11.57699f * Aspect;
		}else{
			camera.orthographicSize = 7f;
		}
		Chara1.transform.position = new Vector3(Chara1.transform.position.x, -4.5f, Chara1.transform.position.z);
		Chara2.transform.position = new Vector3(Chara2.transform.position.x, -4.4f, Chara2.transform.position.z);
		Chara3.transform.position = new Vector3(Chara3.transform.position.x, -4.5f, Chara3.transform.position.z);
		Chara4.transform.position = new Vector3(Chara4.transform.position.x, -4.5f, Chara4.transform.position.z);
		Chara5.transform.position = new Vector3(Chara5.transform.position.x, -4.35f, Chara5.transform.position.z);
		Chara6.transform.position = new Vector3(Chara6.transform.position.x, -4.45f, Chara6.transform.position.z);

		DB.transform.position = new Vector3(DB.transform.position.x, 0.2f, DB.transform.position.z);

		// e1 to e4 get the same height and 0.93 scale; e5 to e8 below are only rescaled.
		e1.transform.position = new Vector3(e1.transform.position.x, 1.7f, e1.transform.position.z);
		e1.transform.localScale = new Vector3(0.93f, 0.93f, e1.transform.localScale.z);
		e2.transform.position = new Vector3(e2.transform.position.x, 1.7f, e2.transform.position.z);
		e2.transform.localScale = new Vector3(0.93f, 0.93f, e2.transform.localScale.z);
		e3.transform.position = new Vector3(e3.transform.position.x,1.7f, e3.transform.position.z);
		e3.transform.localScale = new Vector3(0.93f, 0.93f, e3.transform.localScale.z);
		e4.transform.position = new Vector3(e4.transform.position.x,1.7f, e4.transform.position.z);
		e4.transform.localScale = new Vector3(0.93f, 0.93f, e4.transform.localScale.z);

		e5.transform.localScale = new Vector3(0.93f, 0.93f, e5.transform.localScale.z);
		e6.transform.localScale = new Vector3(0.93f, 0.93f, e6.transform.localScale.z);
		e7.transform.localScale = new Vector3(0.93f, 0.93f, e7.transform.localScale.z);
		e8.transform.localScale = new Vector3(0.93f, 0.93f, e8.transform.localScale.z);

		e7_bottom.transform.position = new Vector3(e7_bottom.transform.position.x, -4.2f, e7_bottom.transform.position.z);
		e7_bottom.transform.localScale = new Vector3(1.3f, e7_bottom.transform.localScale.y, e7_bottom.transform.localScale.z);
		e7_up.transform.position = new Vector3(e7_up.transform.position.x, 4.65f, e7_up.transform.position.z);
		e7_up.transform.localScale = new Vector3(1.3f, e7_up.transform.localScale.y, e7_up.transform.localScale.z);
		e9.transform.position = new Vector3(-7.4f, 4.5f, e9.transform.position.z);
		e9.transform.localScale = new Vector3(1, 1, e9.transform.localScale.z);
		e10.transform.position = new Vector3(e10.transform.position.x, 4.8f, e10.transform.position.z);
		startset.transform.position = new Vector3(startset.transform.position.x, -0.1f, startset.transform.position.z);
		Option.transform.position = new Vector3(7.4f, 5.5f, Option.transform.position.z);
		// Moved one unit relative to its current height rather than to a fixed value.
		StageSelectObject.transform.position = new Vector3(StageSelectObject.transform.position.x, StageSelectObject.transform.position.y + 1, StageSelectObject.transform.position.z);
		tempFlag = true;
	}
	
	void  Start (){
		// HideAd is called before ShowAd(3), in that order, each time the menu starts.
		OmotenashiManager.instance.HideAd();
		OmotenashiManager.instance.ShowAd(3);
	}
	
	void  FixedUpdate (){
		// DeadIllustのアルファが0になるまで、時間と共に透明にする
		if(tempFlag){
			// Because t keeps growing, each step removes more alpha than the last. With a 0.02 s
			// step, step n removes 0.004n, and the total 0.002n(n+1) passes 1 at step 22, about
			// 0.44 s.
			t += Time.deltaTime;
			if(DeadIllust.renderer.material.color.a != 0){
				DeadIllust.renderer.material.color -= alpha * t / FadeTime;
				// Color subtraction does not clamp, so the overshoot is pinned to exactly 0; that
				// lets the equality check below end the fade.
				if(DeadIllust.renderer.material.color.a < 0){
					DeadIllust.renderer.material.color = new Color(0,0,0,0);
				}
			}
			if(DeadIllust.renderer.material.color.a == 0){
				tempFlag = false;
			}
		}
		
		t_escape += Time.deltaTime;
		if(t_escape > 0.3f){
			if(Application.platform == RuntimePlatform.Android){
				// GetKey is true on every step the key is held, so PushFlag is set repeatedly
				// while Escape is down.
				if(Input.GetKey(KeyCode.Escape) && !OptionCreate.GetComponent<OptionBoardCreate>().OptionFlag && !SelectFlag){
			    	e9.transform.GetComponent<TitleBack>().PushFlag = true;
				}
			}
		}
	}
}
