/*
 * One stage button on the stage select screen. Start reads its data from the parent SelectStageDB
 * and locks the button when the previous stage is not cleared. After a 0.2 second delay, a mouse
 * release over an unlocked button starts a fade to black on its "white" child, and FixedUpdate
 * loads the matching scene once the fade is opaque.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {

	public int StageNumber;
	
	
	public int stageid;
	public int stageclear;
	private GameObject Camera;
	public int mclear1;
	public int mclear2;
	public int mclear3;
	private GameObject DeadIllust;
	
	public Color alpha;
	
	private GameObject parent;
	private GameObject NonClear;
	
	public bool FadeOutFlag;
	public float FadeOutTime = 0.7f;
	public float FadeOut_t;
	
	private float t1;
	private bool StartFlag;
	private bool ColFlag;

	private GameObject Option;
	
	
	void Awake()
	{
		
		
	}



	// Use this for initialization
	void Start () 
	{
		mclear1 = 0;
		mclear2 = 0;
		mclear3 = 0;
		StartFlag = false;
		ColFlag = false;
		t1 = 0;
		
		
		
		parent = this.transform.parent.gameObject;
		NonClear = this.transform.FindChild("NonClear").gameObject;
		NonClear.renderer.enabled = false;

		
		stageid = parent.GetComponent<SelectStageDB>().stageid[StageNumber];
		// Unlocking depends on the previous stage: StageNumber 3 is open when stagec[2] is
		// nonzero. StageNumber must be at least 1, or the index is out of range.
		stageclear = parent.GetComponent<SelectStageDB>().stagec[StageNumber-1];
		mclear1 = parent.GetComponent<SelectStageDB>().mclear1[StageNumber];
		mclear2 = parent.GetComponent<SelectStageDB>().mclear2[StageNumber];
		mclear3 = parent.GetComponent<SelectStageDB>().mclear3[StageNumber];
		
		GetComponent<Animator>().SetBool("Push", false);
		
		if(stageclear == 0)
		{
			NonClear.renderer.enabled = true;
			this.renderer.enabled = false;
			// With the collider off, the locked button receives no mouse events, so it shows only
			// the NonClear image.
			this.collider2D.enabled = false;
		}



		Camera = GameObject.FindWithTag("MainCamera");
		DeadIllust = this.transform.FindChild("white").gameObject;
		alpha = new Color(0.0f, 0f, 0.0f, 1f);
		DeadIllust.renderer.material.color = new Color(0f,0f,0f,0f);


		Option = GameObject.FindWithTag ("Option");
	}
	
	// Update is called once per frame
	void Update () 
	{

		t1 = t1 + Time.deltaTime;
		if (t1 >= 0.2f)
		{
			StartFlag = true;
			
		}
		if (t1 > 100) {
			t1 = 0;
		}
		
		
	}
	
	void FixedUpdate()
	{
		if (FadeOutFlag == true)
		{
			FadeOut_t += Time.deltaTime;
			if (DeadIllust.renderer.material.color.a <= 1)
			{
				// Multiplying the Color scales every channel, so RGB stays 0 and alpha becomes
				// FadeOut_t / FadeOutTime; with FadeOutTime at 0.7, 0.35 seconds gives an alpha of
				// 0.5.
				DeadIllust.renderer.material.color = alpha * FadeOut_t / FadeOutTime;
				if(DeadIllust.renderer.material.color.a > 1)
				{
					// Clamping to exactly 1 is what lets the equality test below pass.
					DeadIllust.renderer.material.color = new Color(0f,0f,0f,1f);
				}

				Option.GetComponent<OptionBoardCreate>().StageSelectFlag = true;
			}
			
			if(DeadIllust.renderer.material.color.a == 1)
			{
				// The flag is cleared first so the scene is requested only once; a StageNumber
				// outside 1 to 6 loads nothing.
				FadeOutFlag = false;
				if(StageNumber == 1)
				{
					Application.LoadLevel("Stage1");
				}else if(StageNumber == 2)
				{
					Application.LoadLevel("Stage2");
				}else if(StageNumber == 3)
				{
					Application.LoadLevel("Stage3");
				}else if(StageNumber == 4)
				{
					Application.LoadLevel("Stage4");
				}else if(StageNumber == 5)
				{
					Application.LoadLevel("Stage5");
				}else if(StageNumber == 6)
				{
					Application.LoadLevel("Stage6");
				}else{
				}
				
			}
		}
	}
	
	void OnMouseEnter()
	{
		
	}
	
	
	void OnMouseExit()
	{
		if(FadeOutFlag == false && StartFlag == true && stageclear != 0)
		{
			GetComponent<Animator>().SetBool("Push", false);
		}
		
	}
	
	void OnMouseOver()
	{

		if (Input.touchCount > 1)
		{
			return;
		} 

		if(FadeOutFlag == false && StartFlag == true && ColFlag ==false && stageclear != 0)
		{
			if(Input.GetMouseButton (0))
			{
				GetComponent<Animator>().SetBool("Push", true);
			}
			
			
			
			//マウスクリック離した瞬間の処理
			if(Input.GetMouseButtonUp (0))
			{
				
				GetComponent<Animator>().SetBool("Push", false);
				Camera.transform.GetComponent<CameraSizeChangeMenu>().SelectFlag = true;
				FadeOutFlag = true;
				// ColFlag keeps later releases from starting the selection again.
				ColFlag = true;
				OmotenashiManager.instance.HideAd();
				AudioManager.Instance.PlaySE("NextStage");

				
			}
		}
		
	}
}
