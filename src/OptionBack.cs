using UnityEngine;
//オプションを作るためのボードのスクリプト
/// <summary>
/// Close button for the option board: destroys the board, clears the creator's OptionFlag and
/// sets the overlay to transparent.
/// </summary>
public class OptionBack : MonoBehaviour {
	float t;
	bool StartFlag;
	private GameObject OptionBoard;
	private GameObject OptionCreate;
	public GameObject DeadIllust;


	// Use this for initialization
	void Start () {
	
		// Expects a MainCamera child path OptionCreate/white; if any part is missing, Start
		// throws.
		DeadIllust = GameObject.FindWithTag ("MainCamera").transform.FindChild ("OptionCreate").gameObject.transform.FindChild ("white").gameObject;
		t = 0F;	
		StartFlag = false;
		OptionBoard = transform.parent.gameObject;
		OptionCreate = GameObject.FindWithTag ("Option");
		GetComponent<Animator> ().SetBool ("Push", false);
	
	
	}
	
	// Update is called once per frame
	void Update () {

		t += Time.deltaTime;
		
		// Shorter 0.3 s guard, so the release that opened the board cannot also close it.
		if (t >= 0.3F) {
			StartFlag=true;		
		}
		if (t > 100F) {
			t = 0;			
		}
	
	}
	void OnMouseEnter(){
		
		if (StartFlag == true) {
						GetComponent<Animator> ().SetBool ("Push", true);
				}
	}
	
	//マウスカーソルが上から退いた時にアニメーション終了//
	void OnMouseExit(){
		if (StartFlag == true) {
					GetComponent<Animator> ().SetBool ("Push", false); 
			
		}
			
			
	}
	void OnMouseOver(){
		if(Input.touchCount >1){return;}
		if (StartFlag == true && Input.GetMouseButtonUp (0)) {
			AudioManager.Instance.PlaySE ("Menu");
			GetComponent<Animator>().SetBool("Push",false);
			// OptionFlag is cleared before the destroy so the creator can open a new board.
			OptionCreate.GetComponent<OptionBoardCreate>().OptionFlag=false;
			Destroy (OptionBoard);
			DeadIllust.renderer.material.color =new Color(0F,0F,0F,0F);
			StartFlag=false;
				}
	}

}
