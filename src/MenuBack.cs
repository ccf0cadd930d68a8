using UnityEngine;

public class MenuBack : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	/// <summary>
	/// Hides its own renderer on hover, leaving only the Animator's pressed look; shown again on exit.
	/// </summary>
	void OnMouseEnter(){
		GetComponent<Animator> ().SetBool ("Push", true);
		renderer.enabled = false; 
	}
	void OnMouseExit(){ 

		GetComponent<Animator> ().SetBool ("Push", false);
		renderer.enabled = true;
	} 
	
	void OnMouseOver(){
		if(Input.touchCount >1){return;}
		if (Input.GetMouseButtonUp (0)) {
			// Resets timeScale so the stage select does not stay paused after leaving a paused
			// screen.
			Time.timeScale=1;
			Application.LoadLevel ("StageSelect");		
		}
	}
}
