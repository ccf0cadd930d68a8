/*
 * Turns game events into achievement calls on the GameServiceManager on the same object. Complete
 * unlocks a named achievement and Progress reports a value against a target. Most methods map an
 * event or a number straight to these calls. Matatabi instead adds counts into a batch, which
 * Update reports once after a two-second window. Start needs an object tagged EncryptManager
 * carrying Passward.
 */
using UnityEngine;

public class GooglePlay : MonoBehaviour {
	

	
	int MatatabiDeath;
	
	private string DataSave;
	private int MatatabiDeath_i;
	private int StageClearCounter;
	private int GoalCatsNumber;
	private int TapsNumber;	
	
	//暗号化用
	private Passward myencrypt;
	
	GameServiceManager gameservicemanager;
	
	private bool MatatabiFlag;
	private float t;

	// Use this for initialization
	void Start () {

		// Every public method uses this, so they must not run before Start.
		gameservicemanager = this.GetComponent<GameServiceManager>();

		myencrypt = GameObject.FindWithTag ("EncryptManager").GetComponent<Passward> ();
		//ゲーム起動ごとのリセット変数の初期化
		MatatabiDeath_i = 0;
		StageClearCounter = 0;
		GoalCatsNumber = 0;
		TapsNumber = 0;
	}

	// Update is called once per frame
	void Update () {

		// Counts from several Matatabi calls add up until more than 2 seconds have passed since
		// the flag was set. Update then sends one report of the sum to targets 10 and 20, e.g.
		// calls of 1, 2 and 1 give a single report of 4. Afterwards the timer, the count and the
		// flag reset.
		if (MatatabiFlag == true) {
			t += Time.deltaTime;
			if (t > 2.0f){
				gameservicemanager.Progress("またたび依存症",MatatabiDeath,10);
				gameservicemanager.Progress("またたび中毒",MatatabiDeath,20);

				t = 0;
				MatatabiDeath = 0;
				
				MatatabiFlag = false;
			}
		}
	}

	public void BrouseVisit(int VisitNumber)
	{
		// Only 1 and 2 unlock anything; other values are ignored.
		if (VisitNumber == 1) {
			gameservicemanager.Complete ("Dortedor訪問者");
		} else if (VisitNumber == 2) {
			gameservicemanager.Complete ("ちょゲつく訪問者");
		}
	}


	public void StageClear(int StageNumber)
	{
		// Numbers 0 to 7 each unlock one achievement, and other numbers unlock none.
		if (StageNumber == 0) {
		    gameservicemanager.Complete ("入門者");
		} else if (StageNumber == 1) {
			gameservicemanager.Complete ("ステージ1クリア");
		} else if (StageNumber == 2) {
			gameservicemanager.Complete ("ステージ2クリア");
		} else if (StageNumber == 3) {
			gameservicemanager.Complete ("ステージ3クリア");
		} else if (StageNumber == 4) {
			gameservicemanager.Complete ("ステージ4クリア");
		} else if (StageNumber == 5) {
			gameservicemanager.Complete ("ステージ5クリア");
		} else if (StageNumber == 6) {
			gameservicemanager.Complete ("ステージ6クリア");
		} else if (StageNumber == 7) {
			gameservicemanager.Complete ("パタにゃんのプロ");
		}

		// Every number except 0 and 7 adds 1 toward two distance achievements with targets 10 and
		// 20; this includes stages 1 to 6 and also values like 8.
		if (StageNumber != 0 && StageNumber != 7) {
			gameservicemanager.Progress ("長距離飛行", 1, 10);
			gameservicemanager.Progress ("超長距離飛行", 1, 20);

		}

		
	}

	public void StageMission(int StageNumber)
	{
		// Only stages 1 to 6 have a mastery achievement.
		if (StageNumber == 1) {
			gameservicemanager.Complete ("ステージ1の達人");
		} else if (StageNumber == 2) {
			gameservicemanager.Complete ("ステージ2の達人");
		} else if (StageNumber == 3) {
			gameservicemanager.Complete ("ステージ3の達人");
		} else if (StageNumber == 4) {
			gameservicemanager.Complete ("ステージ4の達人");
		} else if (StageNumber == 5) {
			gameservicemanager.Complete ("ステージ5の達人");
		} else if (StageNumber == 6) {
			gameservicemanager.Complete ("ステージ6の達人");
		}
	}
		
		

			

	public void StageSelectTouch()
	{
		gameservicemanager.Complete("探し物の達人");
	}
	
	public void MissionComplete()
	{
		gameservicemanager.Complete("パタにゃんの達人");
	}
	
	
	public void CatsCollect(int CatsNumber)
	{
		// The same CatsNumber goes to two achievements with targets 30 and 50.
		gameservicemanager.Progress("パタねこ愛好家",CatsNumber,30);
		gameservicemanager.Progress("パタねこコレクター",CatsNumber,50);
	}
	
	public void Matatabi(int MatatabiCount)
	{
			MatatabiDeath += MatatabiCount;
			// MatatabiDeath_i keeps growing for the session; only MatatabiDeath is cleared by
			// Update.
			MatatabiDeath_i += MatatabiCount;

			MatatabiFlag = true;
	}

	public void TapNumber(int TapCount)
	{
		// Reports TapCount against a target of 5000.
		gameservicemanager.Progress("パタにゃんマスター", TapCount, 5000);

	}
	


}
