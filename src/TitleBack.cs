/*
 * Title-screen button that returns to the MainMenu scene. After a 0.2-second arming delay, a
 * released click sets PushFlag. FixedUpdate then fades the child "white" object to opaque white
 * and loads MainMenu once its alpha is exactly 1.
 */
using UnityEngine;

public class TitleBack : MonoBehaviour {

		GameObject DeadIllust;
		public Color alpha;
		public bool PushFlag;
		float FadeTime = 0.7f;
		float t;
		float t1;
		bool StartFlag;
		bool ColFlag;
		GameObject Option;

		// Use this for initialization
		void Start () {
				StartFlag = false;//追加
				ColFlag = false;
				t1 = 0;
				GetComponent<Animator> ().SetBool ("Push", false);
				DeadIllust = transform.FindChild ("white").gameObject;
		
				alpha = new Color (0.0f, 0.0f, 0.0f, 1f);
				// Starts white and fully transparent; the fade drives only alpha, and the clamp holds
				// it at white.
				DeadIllust.renderer.material.color = new Color (1, 1, 1, 0f);
				Option = GameObject.FindWithTag ("Option");
		}
	
		// Update is called once per frame
		void Update () {
				t1 += Time.deltaTime;
				if (t1 >= 0.2f) {
						StartFlag = true;
				}
				if (t1 > 100) {
						t1 = 0;
				}
		}
		void FixedUpdate()
		{				
				if (PushFlag) {
						DeadIllust.renderer.enabled = true;
						t += Time.deltaTime;
			
						if (DeadIllust.renderer.material.color.a <= 1) {
								// Alpha rises as t / 0.7 because alpha.a is 1, so about 0.35
								// seconds gives half opacity; StageSelectFlag is set on each step
								// of the fade.
								DeadIllust.renderer.material.color = new Color (1, 1, 1, alpha.a * t / FadeTime);
								Option.GetComponent<OptionBoardCreate> ().StageSelectFlag = true;

						}
						if (DeadIllust.renderer.material.color.a > 1) {
								DeadIllust.renderer.material.color = new Color (1, 1, 1, 1f);
						}
				}
				// The clamp above makes alpha exactly 1, so this fires on the step where t passes
				// 0.7.
				if (DeadIllust.renderer.material.color.a == 1) {
						PushFlag = false;
						Application.LoadLevel ("MainMenu");
				}
		}
		void OnMouseEnter ()
		{
				if (PushFlag==false) {
						if (StartFlag) {
								GetComponent<Animator> ().SetBool ("Push", true);
						}						
				} 
		}
		 
		void OnMouseExit ()
		{
				if (PushFlag == false) {
						if (StartFlag) {
								GetComponent<Animator> ().SetBool ("Push", false);			
						}
				}
		}
		 
		void OnMouseOver ()
		{
				if (Input.touchCount > 1)
						return;		//複数本指で触れている場合は戻る
				if (PushFlag == false) {//追加
						// The pressed animation shows on hold even before StartFlag. A release
						// acts only once StartFlag is set and ColFlag is false, so it triggers
						// once.
						if (Input.GetMouseButton (0)) {
								GetComponent<Animator> ().SetBool ("Push", true);
						}
						if (StartFlag && !ColFlag && Input.GetMouseButtonUp (0)) {
								PushFlag = true;
								ColFlag = true;
								OmotenashiManager.instance.HideAd ();
								GetComponent<Animator> ().SetBool ("Push", false);
								AudioManager.Instance.PlaySE ("Menu");
				
						}
				}
		}
}
