/*
 * Stage-select button that starts the opening scene (StageNumber 0) or the ending scene
 * (StageNumber 7). Start reads that entry's clear flag. For the ending, it first moves a legacy
 * encrypted PlayerPrefs value into SaveDataManager. When the flag is 0, Start shows NonClear and
 * disables the button's own renderer and collider. OnMouseOver turns a released click into
 * PushFlag, and FixedUpdate then fades the child "white" object to opaque black before loading the
 * scene.
 */
using System;
using UnityEngine;

public class StageStory : MonoBehaviour
{
		public int StageNumber;
		public int stageclear;
		public int stageclearEnding;
		GameObject Camera;
		GameObject DeadIllust;
		public Color alpha;
		bool PushFlag;
		float FadeTime = 0.7f;
		float t;
		GameObject NonClear;
		float t1;
		bool StartFlag;
		bool ColFlag;
		GameObject Option;

		string DataSave;
		Passward myencrypt;

		void Awake ()
		{

		}

		// Use this for initialization
		void Start ()
		{
				StartFlag = false;//追加
				ColFlag = false;
				t1 = 0;

				myencrypt = GameObject.FindWithTag ("EncryptManager").GetComponent<Passward> ();
				NonClear = transform.FindChild ("NonClear").gameObject;//追加
				NonClear.renderer.enabled = false;
				if (StageNumber == 0) {
						DataSave = myencrypt.MyEncryption ("OpeningClear");
						if (SaveDataManager.GetInt (DataSave, 0) != 0) {
								stageclear = SaveDataManager.GetInt (DataSave, 0);
						} else {
								stageclear = 0;
						}
				}
				if (StageNumber == 7) {
						DataSave = myencrypt.MyEncryption ("Stage6Clear");
						// The legacy value is tried first; a nonzero result has already been
						// copied into SaveDataManager by GetOldEncryptedValue.
						stageclearEnding = GetOldEncryptedValue (DataSave);
						//PlayerPrefsで保存された値がおかしかった場合にSaveDataManagerから取得するように
						if (stageclearEnding == 0) {
								if (SaveDataManager.GetInt (DataSave, 0) != 0) {
										stageclearEnding = SaveDataManager.GetInt (DataSave, 0);
								} else {
										stageclearEnding = 0;
								}
						}
				}

				if (StageNumber == 0)
						if (stageclear == 0) {
								NonClear.renderer.enabled = true;
								renderer.enabled = false;
								// With the collider off, the OnMouse callbacks stop, so a locked
								// entry cannot be pressed.
								collider2D.enabled = false;
						}
				//追加ここまで
				if (StageNumber == 7)
						if (stageclearEnding == 0) {
								NonClear.renderer.enabled = true;
								renderer.enabled = false;
								collider2D.enabled = false;
						}
				GetComponent<Animator> ().SetBool ("Push", false);
				Camera = GameObject.FindWithTag ("MainCamera");
				DeadIllust = transform.FindChild ("white").gameObject;

				alpha = new Color (0.0f, 0.0f, 0.0f, 1f);
				DeadIllust.renderer.material.color = new Color (0.0f, 0.0f, 0.0f, 0);
				DeadIllust.renderer.enabled = false;

				PushFlag = false;
				t = 0;
				Option = GameObject.FindWithTag ("Option");
		}

		/// <summary>
		/// Returns 0 when the key is absent, or when the decrypted string is null, "0", empty or
		/// unparsable; the catch turns any exception into 0.
		/// </summary>
		int GetOldEncryptedValue (string dataSaveKey)
		{
				int stageClear = 0;

				if (!PlayerPrefs.HasKey (dataSaveKey)) {
						return 0;
				}

				try {
						if (myencrypt.MyDecryption (PlayerPrefs.GetString (dataSaveKey)) != null && myencrypt.MyDecryption (PlayerPrefs.GetString (dataSaveKey)) != "0") {
								string sValue = myencrypt.MyDecryption (PlayerPrefs.GetString (dataSaveKey));
								if (sValue != string.Empty) {
										stageClear = int.Parse (sValue);

										if (stageClear != 0) {
												//古い暗号化データとSaveDataManagerの値は別なので、SaveDataManagerあてにするためにここで移行させておくように
												//float setはバグがあって対応できないようだったのでint
												SaveDataManager.SetInt (dataSaveKey, stageClear);
												SaveDataManager.Save ();
										}
								} else {
										stageClear = 0;
								}
						}
				} catch (Exception) {
						stageClear = 0;
				}

				return stageClear;
		}
	
		// Update is called once per frame
		void Update ()
		{
				t1 += Time.deltaTime;
				// Input is ignored for the first 0.2 seconds; wrapping t1 past 100 leaves
				// StartFlag set.
				if (t1 >= 0.2f) {
						StartFlag = true;
				}
				if (t1 > 100) {
						t1 = 0;
				}
		}
	void FixedUpdate ()
{
				if (PushFlag) {
						DeadIllust.renderer.enabled = true;
						t += Time.deltaTime;
			
						if (DeadIllust.renderer.material.color.a <= 1) {
								// alpha is opaque black, so the product raises only the alpha
								// channel: with FadeTime 0.7, t = 0.35 gives a = 0.5.
								DeadIllust.renderer.material.color = alpha * t / FadeTime;
								Option.GetComponent<OptionBoardCreate> ().StageSelectFlag = true;
						}
						// Past t = 0.7 the alpha exceeds 1 and is clamped to exactly 1, which lets
						// the equality test below fire.
						if (DeadIllust.renderer.material.color.a > 1) {
								DeadIllust.renderer.material.color = new Color (0f, 0f, 0f, 1);
						}
				}
				// StageNumber 0 loads "Opning" and 7 loads "Ending"; any other number only clears
				// PushFlag.
				if (DeadIllust.renderer.material.color.a == 1) {
						PushFlag = false;
						if (StageNumber == 0) {
								GetComponent<Animator> ().SetBool ("Push", false);
								Application.LoadLevel ("Opning");
						} else if (StageNumber == 7) {
								GetComponent<Animator> ().SetBool ("Push", false);
								Application.LoadLevel ("Ending");
						} else {

						}
				}		
		}


		void OnMouseEnter ()
		{
				
				
		}
		
		void OnMouseExit ()
		{
				// Leaving before release drops the pressed animation, only for an unlocked entry
				// once input is armed.
				if (PushFlag == false) {
						if (StartFlag) {
								//追加
								if (stageclear != 0 || (StageNumber == 7 && stageclearEnding != 0)) {
										GetComponent<Animator> ().SetBool ("Push", false);
								}
						}
		}
		}
		
		void OnMouseOver ()
		{
				if (Input.touchCount > 1)
						return;		//複数本指で触れている場合は戻る
				if (PushFlag == false) {
						// ColFlag is set on the first accepted release and never cleared here, so
						// each instance triggers once.
						if (StartFlag && !ColFlag) {
								//追加
								if (stageclear != 0 || (StageNumber == 7 && stageclearEnding != 0)) {
										if (Input.GetMouseButton (0)) {
												GetComponent<Animator> ().SetBool ("Push", true);
										}
										if (Input.GetMouseButtonUp (0)) {
												OmotenashiManager.instance.HideAd ();
												Camera.transform.GetComponent<CameraSizeChangeMenu> ().SelectFlag = true;
												PushFlag = true;

												AudioManager.Instance.PlaySE ("NextStage");
												ColFlag = true;
										}
	
								}
						}
				}
		}
}
