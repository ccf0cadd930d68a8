/*
 * Cancel button that ignores input for 0.2 seconds after it starts and after each accepted press.
 * It shows a pressed state through the Animator's "Push" bool. On release it plays the "Cancel"
 * sound and sets ConfirmCancelFlag on the OptionBoard of its grandparent object.
 */
using UnityEngine;


public class toiawaseCancel : MonoBehaviour {
	private float t;
	private bool StartFlag;
	private bool PushFlag;
	public string url;
	private GameObject OptionCreate;
	// Use this for initialization
	void Start () {
		t = 0;
		GetComponent<Animator>().SetBool("Push", false);
	}
	
	// Update is called once per frame
	void Update () {
		t+=Time.deltaTime;
		if(t>=0.2f){
			StartFlag = true;
		}
		
		// Wraps t so the float does not grow without bound; StartFlag stays true across the wrap.
		if(t>100){
			t = 0;
		}
	}
	
	void OnMouseExit () {
		if(StartFlag){
			GetComponent<Animator>().SetBool("Push", false);
		}
	}
	
	void OnMouseOver () {
		//2本指のクリック無効
		if (Input.touchCount > 1) {
			return;
		}
			
		if(StartFlag){
			if(Input.GetMouseButton(0)){
				GetComponent<Animator>().SetBool("Push", true);	
				// A release counts only if the press was held over this button.
				PushFlag = true;
				
			}
		}
		if(StartFlag){
			if(Input.GetMouseButtonUp(0) && PushFlag){
				AudioManager.Instance.PlaySE("Cancel");
				OptionCreate = transform.parent.gameObject.transform.parent.gameObject;
				OptionCreate.GetComponent<OptionBoard>().ConfirmCancelFlag = true;
				t = 0;
				StartFlag = false;
				GetComponent<Animator>().SetBool("Push", false);
				PushFlag = false;
			}
		}
		
	}
	
	void OnEnable () {
		GetComponent<Animator>().SetBool("Push", false);	
	}
}
