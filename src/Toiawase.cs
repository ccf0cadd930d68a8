/*
 * Button that opens the OtoiawaseManager found by the "Otoiawase" tag. It ignores input for 0.3
 * seconds after start and after each use.
 */
using UnityEngine;

public class Toiawase : MonoBehaviour {
		OtoiawaseManager otoiawasemanager;
		float t;
		bool StartFlag;
		public float debug;
		// Use this for initialization
		void Start () {
				t = 0;
				StartFlag = false;//追加
				otoiawasemanager = GameObject.FindWithTag("Otoiawase").GetComponent<OtoiawaseManager>();
				GetComponent<Animator> ().SetBool ("Push", false);
		}
	
		// Update is called once per frame
		void Update () {
				t += Time.deltaTime;
				if (t >= 0.3f) {
						StartFlag = true;
				}
				// Wrapping t past 100 leaves StartFlag set.
				if (t > 100) {
						t = 0;
				}
		}
		void OnMouseEnter ()
		{
				if (StartFlag) {
						GetComponent<Animator> ().SetBool ("Push", true);
				} 
		}
		 
		void OnMouseExit ()
		{
				if (StartFlag) {
						GetComponent<Animator> ().SetBool ("Push", false);
				}
		}
		 
		void OnMouseOver ()
		{
				if (Input.touchCount > 1)
						return;		//複数本指で触れている場合は戻る
				if (StartFlag == true && Input.GetMouseButton (0)) {
						GetComponent<Animator> ().SetBool ("Push", true);
				}
				// A release disarms the button by clearing StartFlag and resetting t, so Update
				// re-arms it 0.3 seconds later; debug counts accepted releases.
				if (StartFlag == true && Input.GetMouseButtonUp (0)) {
						AudioManager.Instance.PlaySE ("StartButton");
						GetComponent<Animator> ().SetBool ("Push", false);
						otoiawasemanager.OpenOtoiawase();
						StartFlag = false;
						debug++;
						t = 0;
				}

		}
}
