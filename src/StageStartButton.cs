/*
 * Start button on the stage start board, switching between NonPush and Push images. On the first
 * mouse release over it after 0.7 seconds, it sets GameStartFlag on the camera's Scene1, restores
 * a time scale of 1, calls OmotenashiManager's HideAd, and destroys the parent board along with
 * this button.
 */
using UnityEngine;

public class StageStartButton : MonoBehaviour {
	
	private GameObject NonPush;
	private GameObject Push;
	public GameObject stagestart;
	
	private GameObject Camera;
	private float t1;
	private bool StartFlag;
	private bool ColFlag;
		
	
	void Awake()
	{
		NonPush  = gameObject.transform.FindChild("NonPush").gameObject;
		Push  = gameObject.transform.FindChild("Push").gameObject;
		
		Camera = GameObject.FindWithTag("MainCamera");
		stagestart = this.transform.parent.gameObject;
	}
	
	// Use this for initialization
	void Start () 
	{
		StartFlag = false;
		ColFlag = false;
		Push.renderer.enabled = false;
		NonPush.renderer.enabled = true;
		t1 = 0;
		
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		t1 = t1 + Time.deltaTime;
		if(StartFlag == false)
		{
			// Until the delay passes, the pressed image is forced off every frame, and NonPush is
			// shown again below on every frame regardless.
			Push.renderer.enabled = false;
		}
		if (t1 >= 0.7f)
		{
			StartFlag = true;
			
		}
		if (t1 > 100) {
			t1 = 0;
		}
		
		NonPush.renderer.enabled = true;
		
		
	}
	
	void OnMouseEnter()
	{
		if(StartFlag == true)
		{
			Push.renderer.enabled = true;
		}
		
	}
	void OnMouseExit()
	{
		if(StartFlag == true)
		{
			Push.renderer.enabled = false;
		}
		
	}
	void OnMouseOver()
	{

		if (Input.touchCount > 1)
		{
			return;
		} 

		if(Input.GetMouseButton (0))
		{
			Push.renderer.enabled = true;
		}
		
		
		
		//マウスクリック離した瞬間の処理
		if(StartFlag == true && ColFlag == false && Input.GetMouseButtonUp (0))
		{
			// ColFlag is set first so a second release cannot fire before the deferred Destroy
			// removes the board.
			ColFlag = true;
			NonPush.renderer.enabled = true;
			Push.renderer.enabled = false;
			Camera.GetComponent<Scene1>().GameStartFlag = true;

			AudioManager.Instance.PlaySE("StartButton");

			Time.timeScale = 1f;
			OmotenashiManager.instance.HideAd();
			Destroy(stagestart);
			
		}
		
		
		
	}
}
