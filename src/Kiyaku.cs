/*
 * Drives several buttons that share this script, choosing behaviour by the GameObject's name.
 * Kiyaku opens ServerUrlManager.KiyakuUrl, Toiawase sets ConfirmFlag on its parent's OptionBoard,
 * Jisseki calls ShowAchievements, Google calls LogOn, and Twitter calls
 * SNSConnecterManager.TwitterPost. A press counts only once t has run 0.7 seconds since start,
 * since the last press or since a pause. The Google button polls the sign-in state and locks
 * itself once signed in.
 */
using UnityEngine;
//規約ボタンのスクリプト
public class Kiyaku : MonoBehaviour {
	/// <summary>
	/// Seconds since the last reset; StartFlag turns on at 0.7. Twitter sets t to -1, giving a
	/// 1.7-second wait. Wrapping to 0 after 100 leaves StartFlag unchanged.
	/// </summary>
	float t;
	float t1;
	bool StartFlag;
	bool PushFlag;
	public string url;
	GameObject OptionBoard;
	GameServiceManager gameservicemanager;
	Animator animator;
	bool Login;
	bool LoginSet;
	// Use this for initialization
	void Start () {
	
		t = 0F;
		t1 = 0F;
		Login=false;
		LoginSet=false;
		animator = gameObject.GetComponent<Animator> ();
		animator.SetBool ("Push", false);
		gameservicemanager = GameObject.FindWithTag("GameService").GetComponent <GameServiceManager>();
		// Only the Google button tracks sign-in; once signed in, it sets the Sign animation and
		// turns its collider off so it can't be pressed again.
		if(gameObject.name=="Google")
	   {Login=gameservicemanager.is_signed_in;
			if(Login)
			{ LoginSet=true;
				animator.SetBool("Sign",true);
				collider2D.enabled=false;
			}
			else if(!Login)
			{collider2D.enabled=true;}
		}




	}
	
	// Update is called once per frame
	void Update () {

		t += Time.deltaTime;
		
		if (t >= 0.7F) {
			StartFlag=true;		
		}
		if (t > 100F) {
			t = 0;			
		}
	
		
		if (LoginSet==false) {
			
			if(gameObject.name=="Google")
			{t1 += Time.deltaTime;
				if(t1>0.5F){
					t1=0;
			Login=gameservicemanager.is_signed_in;
				}
			}
			if(gameObject.name=="Google" && Login)
			{LoginSet=true;
				animator.SetBool("Sign",true);
				collider2D.enabled=false;
			}
			else if(gameObject.name=="Google" && !Login)
			{collider2D.enabled=true;}
			
			}
		
	}




	//マウスカーソルが上に乗った時にアニメーション開始//
	void OnMouseEnter(){

		if (StartFlag == true) {
						animator.SetBool ("Push", true);
				}
	}
	
	//マウスカーソルが上から退いた時にアニメーション終了//
	void OnMouseExit(){
		if (StartFlag == true) {
					animator.SetBool ("Push", false); 
			
		}
			
			
	}

	void OnMouseOver(){
		if(Input.touchCount >1){return;}
		if (StartFlag == true) {
			
			if(Input.GetMouseButton(0))
			{
				animator.SetBool("Push",true);
				PushFlag=true;
			}
			
			// Acts only on a release that follows a press held over this button, so a release
			// alone does nothing.
			if (Input.GetMouseButtonUp (0) && PushFlag == true) {
				if(gameObject.name=="Kiyaku")
				{
					AudioManager.Instance.PlaySE("StartButton");
					animator.SetBool("Push",false);
					url = ServerUrlManager.KiyakuUrl;
					Application.OpenURL(url);
					StartFlag=false;
					t=0;
					animator.SetBool("Push",false);
					PushFlag=false;
				}
				else if(gameObject.name=="Toiawase")
				{
					AudioManager.Instance.PlaySE("StartButton");
					OptionBoard = gameObject.transform.parent.gameObject;
					animator.SetBool("Push",false);
					t=0;
					StartFlag=false;
					OptionBoard.GetComponent<OptionBoard>().ConfirmFlag = true;
					PushFlag=false;
				}

				else if(gameObject.name=="Jisseki")
				{
					AudioManager.Instance.PlaySE("StartButton");
					StartFlag=false;
					t=0;
					animator.SetBool("Push",false);
				gameservicemanager.ShowAchievements();
					PushFlag=false;
				}
				
				else if(gameObject.name=="Google")
				{if(LoginSet==false)
					{
					AudioManager.Instance.PlaySE("StartButton");
					StartFlag=false;
					t=0;
					animator.SetBool("Push",false);
						PushFlag=false;
						gameservicemanager.LogOn();
					}
					
				}
			
				else if(gameObject.name=="Twitter")
				{
					AudioManager.Instance.PlaySE("StartButton");

					SNSConnecterManager.TwitterPost("かわいい猫たちと旅をしよう！ 横スクロール2Dアクション！「パタパタ!!にゃんこ」　"	+ProductManager.productPage + "   #パタにゃん #ちょゲつく");
					StartFlag=false;
					t=-1;
					animator.SetBool("Push",false);
					PushFlag=false;
					
				}
				
			}
				
				
		}


	}
	void OnEnable()
	{
		GetComponent<Animator>().SetBool("Push",false);
	}
	/// <summary>
	/// Pausing restarts the 0.7-second wait, so a tap right after resuming is ignored.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		
		t = 0;
		StartFlag = false;

	}
}
