/*
 * Handles a release over a button on the option plate and picks the action by the GameObject's
 * name. Close clears OptionFlag and ColFlag on the Option component of the object tagged Option,
 * then destroys the parent plate. Policy and Inquiry play a sound and open a web page with
 * Application.OpenURL, and any other name does nothing.
 */
using UnityEngine;

public class OptionButton : MonoBehaviour {

	//変数設定
	//ボタン画像orNone
	GameObject NonPush;
	GameObject Push;

	GameObject OptionPlate;
	GameObject Option;

	public string url;

	GameObject Camera;
	
	private float t1; //時間調整
	private bool StartFlag;
	
	void Awake (){
		OptionPlate = this.transform.parent.gameObject;
		Option = GameObject.FindWithTag ("Option");
	}
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseEnter (){
		
	}
	
	void OnMouseExit (){
	}
	
	void OnMouseOver() {

		 if (Input.touchCount>1) return;

		if (Input.GetMouseButton(0)) {
		}
		
		if (Input.GetMouseButtonUp (0)) {
			//閉じるボタン
			if (this.gameObject.name == "Close") {
				AudioManager.Instance.PlaySE ("Cancel");
				Option.GetComponent<Option>().OptionFlag = false;
				Option.GetComponent<Option>().ColFlag = false;
				Destroy (OptionPlate);
			}else if (this.gameObject.name == "Policy") {

				AudioManager.Instance.PlaySE ("Menu");

				url = "https://www.google.co.jp/";
				Application.OpenURL (url);

			}else if (this.gameObject.name == "Inquiry") {

				AudioManager.Instance.PlaySE ("Menu");

				url = "https://inquiry.example/sp/inquiry/game/form.php";
				Application.OpenURL (url);
				
			}
			else{

			}
		
		}
	}
}
