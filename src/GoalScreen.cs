/*
 * Builds and runs the stage-clear board. In Awake it centres itself in front of the main camera
 * and shows the label for the current stage. It also places a content sprite for each of the three
 * missions, reading all of this from the camera's MISSION component. Each frame, Update reveals
 * the three clear marks: a mark flagged as cleared earlier shows at once, while a newly cleared
 * one plays its Animator, and each later mark waits for the earlier one's 0.6-second timer. Once
 * no mark is waiting, Menu and NextStage appear, plus Perfect and Flower when all three mission
 * flags are 1.
 */
using UnityEngine;


public class GoalScreen : MonoBehaviour {

	private GameObject MBoard;
	private int StageNumber;
	private GameObject Camera;
	/// <summary>
	/// Clear marks for missions 1 to 3, hidden in Awake and revealed by Update, with or without
	/// their Animator.
	/// </summary>
	private GameObject M1;
	private GameObject M2;
	private GameObject M3;
	/// <summary>
	/// Children nikukyu1 to nikukyu3; Awake switches their renderers on and this class does nothing
	/// else with them.
	/// </summary>
	private GameObject N1;
	private GameObject N2;
	private GameObject N3;

	//ステージ変数
	private GameObject S1;
	/// <summary>
	/// Together with S1, the labels for stages 1 to 6; Awake shows at most one of them, matching
	/// MISSION.StageNumber.
	/// </summary>
	private GameObject S2;
	private GameObject S3;
	private GameObject S4;
	private GameObject S5;
	private GameObject S6;

	//ミッション変数
	private GameObject MC1;
	/// <summary>
	/// Together with MC1, sprites mission1 to mission7; Awake moves each one a mission uses into
	/// that mission's slot.
	/// </summary>
	private GameObject MC2;
	private GameObject MC3;
	private GameObject MC4;
	private GameObject MC5;
	private GameObject MC6;
	private GameObject MC7;
	private GameObject Menu;
	private GameObject NextStage;
	private GameObject Perfect;
	private GameObject Flower;

	/// <summary>
	/// Content types of missions 1 to 3, copied from MISSION in Awake and read only there.
	/// </summary>
	private int M1C;
	private int M2C;
	private int M3C;
	/// <summary>
	/// Gates all of Update; it is set true in Start and never cleared in this class, so the reveal
	/// logic runs every frame.
	/// </summary>
	private bool MissionFirst;
	private int State;
	private int MissionFlag;
	private bool FirstFlag;
	private int MissionCount;
	private int MissionContentType;

	public int Mission1ContentType;
	public int Mission2ContentType;
	public int Mission3ContentType;


	public int CatsAliveJudgeNumber;
	public int CatsAliveJudgeNumber2;

	public int Mission1Flag;
	public int Mission2Flag;
	public int Mission3Flag;

	/// <summary>
	/// True while a mark is inside its 0.6-second wait; while any is set, later marks hold back and
	/// the buttons stay hidden.
	/// </summary>
	private bool M1AnimationFlag;
	private bool M2AnimationFlag;
	private bool M3AnimationFlag;
	/// <summary>
	/// One-shot latches so each mark's wait starts only once, even though Update re-enables the
	/// mark every frame.
	/// </summary>
	private bool M1RenderFirst;
	private bool M2RenderFirst;
	private bool M3RenderFirst;
	/// <summary>
	/// Seconds spent in each mark's wait, reset to 0 when it reaches 0.6.
	/// </summary>
	private float tM1;
	private float tM2;
	private float tM3;


	//ステージクリア画面
		void Awake()
	{

			// Calls OmotenashiManager.ShowAd with the CLEAR setting as soon as the board wakes.
			OmotenashiManager.instance.ShowAd( TKConstants.SHOWAD.CLEAR);

		MBoard = transform.FindChild("Board").gameObject;
		MBoard.renderer.enabled = true;
		Camera = GameObject.FindWithTag("MainCamera");
		// Places the board at the camera's x, 0.6 units higher and 11 units further along z, so it
		// sits over the view wherever the camera is.
		transform.position = new Vector3 (Camera.transform.position.x , Camera.transform.position.y + 0.6F , Camera.transform.position.z + 11);
		M1 = transform.FindChild ("m1").gameObject;
		M2 = transform.FindChild ("m2").gameObject;
		M3 = transform.FindChild ("m3").gameObject;
		N1 = transform.FindChild ("nikukyu1").gameObject;
		N2 = transform.FindChild ("nikukyu2").gameObject;
		N3 = transform.FindChild ("nikukyu3").gameObject;

		//ステージ
		S1 = transform.FindChild ("Stage1").gameObject;
		S2 = transform.FindChild ("Stage2").gameObject;
		S3 = transform.FindChild ("Stage3").gameObject;
		S4 = transform.FindChild ("Stage4").gameObject;
		S5 = transform.FindChild ("Stage5").gameObject;
		S6 = transform.FindChild ("Stage6").gameObject;

		//ミッション
		MC1 = transform.FindChild ("mission1").gameObject;
		MC2 = transform.FindChild ("mission2").gameObject;
		MC3 = transform.FindChild ("mission3").gameObject;
		MC4 = transform.FindChild ("mission4").gameObject;
		MC5 = transform.FindChild ("mission5").gameObject;
		MC6 = transform.FindChild ("mission6").gameObject;
		MC7 = transform.FindChild ("mission7").gameObject;

		Perfect = transform.FindChild("Perfect").gameObject;
		Flower = transform.FindChild ("Flower").gameObject;

		// Fixed parts are switched on and every result-dependent sprite is switched off; the
		// checks below then enable only what applies.
		MBoard.renderer.enabled = true;
		N1.renderer.enabled = true;
		N2.renderer.enabled = true;
		N3.renderer.enabled = true;
		S1.renderer.enabled = false;
		S2.renderer.enabled = false;
		S3.renderer.enabled = false;
		S4.renderer.enabled = false;
		S5.renderer.enabled = false;
		S6.renderer.enabled = false;
		M1.renderer.enabled = false;
		M2.renderer.enabled = false;
		M3.renderer.enabled = false;
		// Animators stay off so no mark plays before Update decides which missions were newly
		// cleared.
		M1.GetComponent<Animator>().enabled = false;
		M2.GetComponent<Animator>().enabled = false;
		M3.GetComponent<Animator>().enabled = false;
		Perfect.renderer.enabled = false;
		Perfect.GetComponent<Animator>().enabled = false;

		MC1.renderer.enabled = false;
		MC2.renderer.enabled = false;
		MC3.renderer.enabled = false;
		MC4.renderer.enabled = false;
		MC5.renderer.enabled = false;
		MC6.renderer.enabled = false;
		MC7.renderer.enabled = false;

		// Shows the label for stages 1 to 6; any other StageNumber leaves all six hidden.
		if (Camera.GetComponent<MISSION> ().StageNumber == 1) {
			S1.renderer.enabled = true;

		} else if (Camera.GetComponent<MISSION> ().StageNumber == 2) {
			S2.renderer.enabled = true;

		} else if (Camera.GetComponent<MISSION> ().StageNumber == 3) {
			S3.renderer.enabled = true;

		} else if (Camera.GetComponent<MISSION> ().StageNumber == 4) {
			S4.renderer.enabled = true;
			     
		} else if (Camera.GetComponent<MISSION> ().StageNumber == 5) {
			S5.renderer.enabled = true;

		} else if (Camera.GetComponent<MISSION> ().StageNumber == 6) {
			S6.renderer.enabled = true;
       
		} else {

		}

		// Types 1, 2, 3 and 6 pick mission1, mission2, mission3 and mission7. Type 4 picks
		// mission4, mission5 or mission6 when CatsAliveJudgeNumber is 2, 3 or 6, but only for
		// missions 2 and 3. Type 5 does the same with CatsAliveJudgeNumber2 for mission 3 only.
		// Any other value leaves that slot empty.
		M1C = Camera.GetComponent<MISSION>().Mission1ContentType;
		M2C = Camera.GetComponent<MISSION>().Mission2ContentType;
		M3C = Camera.GetComponent<MISSION>().Mission3ContentType;
		if(M1C==1)
		{
			MC1.renderer.enabled =true;
			// Slot 1 sits 3 left of and 0.7 below the board centre, slot 2 is centred 0.4 down,
			// and slot 3 is 3 right and 0.7 down. Assigning a Vector2 sets z to 0. Each sprite is
			// a single object, so if two missions share a type, the later slot's position is the
			// one kept.
			MC1.transform.position = new Vector2(transform.position.x-3,transform.position.y-0.7F);
		}
		else if(M1C==2)
		{ 
			MC2.renderer.enabled =true;
			MC2.transform.position = new Vector2(transform.position.x-3,transform.position.y-0.7F);
		}
		else if(M1C==3)
		{
			MC3.renderer.enabled =true;
			MC3.transform.position = new Vector2(transform.position.x-3,transform.position.y-0.7F);
		}



		else if(M1C==6)
		{
			MC7.renderer.enabled =true;
			MC7.transform.position = new Vector2(transform.position.x-3,transform.position.y-0.7F);
		}


		if(M2C==1)
		{
			MC1.renderer.enabled =true;
			MC1.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}
		else if(M2C==2)
		{ 
			MC2.renderer.enabled =true;
			MC2.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}
		else if(M2C==3)
		{
			MC3.renderer.enabled =true;
			MC3.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}
		else if(M2C==4 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber==2)
		{
			// Example: type 4 with CatsAliveJudgeNumber 3 shows mission5 at the board's x, 0.4
			// below it; with a value of 4, no branch matches and slot 2 stays empty.
			MC4.renderer.enabled =true;
			MC4.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}
		else if(M2C==4 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber==3)
		{
			MC5.renderer.enabled =true;
			MC5.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}
		else if(M2C==4 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber==6)
		{
			MC6.renderer.enabled =true;
			MC6.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}
		else if(M2C==6)
		{
			MC7.renderer.enabled =true;
			MC7.transform.position = new Vector2(transform.position.x,transform.position.y-0.4F);
		}

		if(M3C==1)
		{
			MC1.renderer.enabled =true;
			MC1.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==2)
		{ 
			MC2.renderer.enabled =true;
			MC2.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==3)
		{
			MC3.renderer.enabled =true;
			MC3.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==4 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber==2)
		{
			MC4.renderer.enabled =true;
			MC4.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==4 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber==3)
		{
			MC5.renderer.enabled =true;
			MC5.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==4 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber==6)
		{
			MC6.renderer.enabled =true;
			MC6.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}

		else if(M3C==5 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber2==2)
		{
			// Type 5 mirrors type 4 but reads CatsAliveJudgeNumber2, so mission 3 can pick a
			// different variant from the same three sprites.
			MC4.renderer.enabled =true;
			MC4.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==5 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber2==3)
		{
			MC5.renderer.enabled =true;
			MC5.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}
		else if(M3C==5 && Camera.GetComponent<MISSION>().CatsAliveJudgeNumber2==6)
		{
			MC6.renderer.enabled =true;
			MC6.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}

		else if(M3C==6)
		{
			MC7.renderer.enabled =true;
			MC7.transform.position = new Vector2(transform.position.x+3,transform.position.y-0.7F);
		}

	}
	/// <summary>
	/// Runs after Awake, so Flower has already been found; resets the reveal state and hides both
	/// buttons until Update shows them.
	/// </summary>
	void Start ()
	{
		MissionFirst = true;
		M1RenderFirst = true;
		M2RenderFirst = true;
		M3RenderFirst = true;
		M1AnimationFlag = false;
		M2AnimationFlag = false;
		M3AnimationFlag = false;
		tM1 = 0;
		tM2 = 0;
		tM3 = 0;

		// Unity calls Update only after Start, so these lookups are in place before Update first
		// reads them.
		Menu = gameObject.transform.FindChild ("Menu").gameObject;
		NextStage = gameObject.transform.FindChild ("NextStage").gameObject;
		Menu.SetActive (false);
		NextStage.SetActive (false);
		Flower.renderer.enabled = false;
	}
	
	void Update()
	{
		if (MissionFirst) {
			if(M1AnimationFlag==true)
			{
				// Advances each running wait; once it reaches 0.6 seconds the flag clears, and in
				// this same frame the next mark's check below can start.
				tM1 += Time.deltaTime;
				if (tM1 >= 0.6F) {
					M1AnimationFlag = false;
					tM1 = 0;
				}
			}
			if(M2AnimationFlag==true)
			{
				tM2 += Time.deltaTime;
				if (tM2 >= 0.6F) {
					M2AnimationFlag = false;
					tM2 = 0;
				}
			}
			if(M3AnimationFlag==true)
			{
				tM3 += Time.deltaTime;
				if (tM3 >= 0.6F) {
					M3AnimationFlag = false;
					tM3 = 0;
				}
			}


						
					// Mission1FirstFlag 0 with Mission1Flag 1 counts as cleared now: the mark
					// shows and animates, and its 0.6-second wait starts once. A FirstFlag of 1
					// shows the mark without enabling its Animator. Any other combination keeps it
					// hidden.
					if (Camera.GetComponent<MISSION> ().Mission1FirstFlag == 0) {
						if (Camera.GetComponent<MISSION> ().Mission1Flag == 1) {
							M1.renderer.enabled = true;
							M1.GetComponent<Animator>().enabled = true;
							if(M1RenderFirst==true)
							{
								M1AnimationFlag= true;
								M1RenderFirst=false;
							}

						}
					} else if (Camera.GetComponent<MISSION> ().Mission1FirstFlag == 1) {
							M1.renderer.enabled = true;
					}
						
					if (Camera.GetComponent<MISSION> ().Mission2FirstFlag == 0) {
						// Mission 2 waits for mission 1's wait to end, and mission 3 waits for
						// both. Example with all three newly cleared: mark 1 starts at 0 s, mark 2
						// at about 0.6 s, mark 3 at about 1.2 s, and the buttons appear at about
						// 1.8 s.
						if (M1AnimationFlag == false && Camera.GetComponent<MISSION> ().Mission2Flag == 1) {
							M2.renderer.enabled = true;
							M2.GetComponent<Animator>().enabled = true;
							if(M2RenderFirst==true)
							{
								M2AnimationFlag= true;
								M2RenderFirst=false;
							}
						}
					} else if (Camera.GetComponent<MISSION> ().Mission2FirstFlag == 1) {
							M2.renderer.enabled = true;
					}

					if (Camera.GetComponent<MISSION> ().Mission3FirstFlag == 0) {
						if (M1AnimationFlag == false && M2AnimationFlag == false && Camera.GetComponent<MISSION> ().Mission3Flag == 1) {
							M3.renderer.enabled = true;
							M3.GetComponent<Animator>().enabled = true;
							if(M3RenderFirst==true)
							{
								M3AnimationFlag= true;
								M3RenderFirst=false;
							}
						}
					} else if (Camera.GetComponent<MISSION> ().Mission3FirstFlag == 1) {
							M3.renderer.enabled = true;

					}
				// Reached on every frame with no wait running, including the first frame when
				// nothing is newly cleared, so in that case the buttons show at once.
				if (M1AnimationFlag == false && M2AnimationFlag == false && M3AnimationFlag == false) {
							Menu.SetActive (true);
							NextStage.SetActive (true);	
					// Perfect's Animator and Flower are switched on only when Mission1Flag,
					// Mission2Flag and Mission3Flag are all 1.
					if (Camera.GetComponent<MISSION> ().Mission1Flag == 1 && Camera.GetComponent<MISSION> ().Mission2Flag == 1 && Camera.GetComponent<MISSION> ().Mission3Flag == 1) {
						Perfect.renderer.enabled = true;
						Perfect.GetComponent<Animator>().enabled = true;
						Flower.renderer.enabled = true;
					} else {

					}

				}
			
			// Runs every frame after the block above, so on stage 6 NextStage is switched off
			// again right after being switched on, and Menu moves 3.5 units right of the board
			// centre.
			if(Camera.GetComponent<MISSION> ().StageNumber==6)
			{
				NextStage.SetActive(false);
				Menu.transform.position = new Vector3(transform.position.x+3.5f,transform.position.y,transform.position.z);
			}


			}
	}
}
