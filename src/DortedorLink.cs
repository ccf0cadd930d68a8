/*
 * Ignores input for 0.7 s after start. It then lowers the logo while it is hovered or held and
 * restores it on exit. A release after a press reports the visit with BrouseVisit, plays a sound,
 * opens the page and restarts the 0.7 s wait.
 */
using UnityEngine;

/// <summary>
/// Logo button that opens a partner website; behaviour is chosen by the object's name,
/// "DortedorLogo" or "Garvevik".
/// </summary>
public class DortedorLink : MonoBehaviour {

	/// <summary>
	/// Seconds since start or since the last opened page; wrapping it to 0 past 100 s leaves
	/// StartFlag set.
	/// </summary>
	private float t;
	private bool StartFlag;
	/// <summary>
	/// Set only while the button is held over the logo, so a release counts only after such a
	/// press.
	/// </summary>
	private bool PushFlag;
	public string url;
	private GooglePlay googleplay;


	void Start () {
		t = 0;
		googleplay = GameObject.FindWithTag ("GameService").GetComponent<GooglePlay> ();
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if(t >= 0.7f){
			StartFlag = true;
		}

		if(t > 100){
			t = 0;
		}
	}

	void OnMouseEnter(){
		if(StartFlag){
			// Objects with any other name neither move nor open a page.
			if(gameObject.name == "DortedorLogo"){
				transform.localPosition = new Vector3(transform.localPosition.x, -0.03f , transform.localPosition.z);
			}
			if(gameObject.name == "Garvevik"){
				transform.localPosition = new Vector3(transform.localPosition.x, -0.02f , transform.localPosition.z);
			}
		}
	}
	
	void OnMouseExit(){
		if(StartFlag){
			if(gameObject.name == "DortedorLogo"){
				transform.localPosition = new Vector3(transform.localPosition.x, 0 , transform.localPosition.z);
			}
			if(gameObject.name == "Garvevik"){
				transform.localPosition = new Vector3(transform.localPosition.x, 0.01f , transform.localPosition.z);
			}
		}
	}
	
	void OnMouseOver(){
		if (Input.touchCount > 1) 
			return;

		if(StartFlag){
			if(Input.GetMouseButton(0)){
				if(gameObject.name == "DortedorLogo"){
					transform.localPosition = new Vector3(transform.localPosition.x, -0.03f , transform.localPosition.z);
					PushFlag = true;
				}
				if(gameObject.name == "Garvevik"){
					transform.localPosition = new Vector3(transform.localPosition.x, -0.02f , transform.localPosition.z);
					PushFlag = true;
				}
			}
			// Clearing StartFlag and t blocks input for another 0.7 s, and the position returns to
			// its rest height, 0 or 0.01.
			if(Input.GetMouseButtonUp(0) && PushFlag){
				if(gameObject.name == "DortedorLogo"){
					googleplay.BrouseVisit (1);
					AudioManager.Instance.PlaySE("StartButton");
					url="http://www.studio-one.example/";
					Application.OpenURL(url);
					StartFlag = false;
					PushFlag = false;
					t = 0;
					transform.localPosition = new Vector3(transform.localPosition.x, 0 , transform.localPosition.z);
				}else if(gameObject.name == "Garvevik"){
					googleplay.BrouseVisit (2);
					AudioManager.Instance.PlaySE("StartButton");
					url="https://game-two.example";
					Application.OpenURL(url);
					StartFlag = false;
					PushFlag = false;
					t = 0;
					transform.localPosition = new Vector3(transform.localPosition.x, 0.01f , transform.localPosition.z);
				}
			}	
		}
	}
}
