/*
 * On a stage's first play, when MISSION.StagePlayCount is 0, waits for Scene1 to raise
 * GameStartFlag. It then lowers that flag, raises Scene1.TutorialFlag and spawns the TutorialTap
 * prefab.
 */
using UnityEngine;

public class Tutorial1 : MonoBehaviour {
	
	//チュートリアル出現するかどうかの条件
	//数字で指定しとけば直感的にわかるのでこうしてるよ
	
	private GameObject Camera;
	private int StagePlayCount;
	private bool TutorialFlag;
	private Scene1 scene1;
	// Use this for initialization
	void Start () {
		
		//マジックナンバーわざと使ってます。早くコーディングしたかったはず
		TutorialFlag = false;
		Camera = GameObject.FindWithTag ("MainCamera");
		scene1 = Camera.GetComponent<Scene1> ();
		StagePlayCount = Camera.GetComponent<MISSION> ().StagePlayCount;
		if (StagePlayCount ==0)
		{
			TutorialFlag = true;
		}

	}
	// Update is called once per frame
	void Update () {
		//ここにチュートリアルフラグを書いている直感的にわかるはず
		//タップを最初に説明
		if (TutorialFlag == true && scene1.GameStartFlag == true && StagePlayCount == 0)
		{
			scene1.TutorialFlag = true;
			scene1.GameStartFlag = false;
			Instantiate (Resources.Load ("Prefabs/TutorialTap"));
			// The local flag stays false, so the prefab is spawned only once even if GameStartFlag
			// is raised again later.
			TutorialFlag = false;
		}
	}
}
