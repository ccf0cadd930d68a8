using UnityEngine;

/// <summary>
/// On a stage's first play, when Scene1 raises GameStartFlag, raises Scene1.TutorialFlag, lowers
/// GameStartFlag and spawns TutorialMatatabi once.
/// </summary>
public class TutorialStage4 : MonoBehaviour {
	private GameObject Camera;
	private int StagePlayCount;
	private bool TutorialFlag;
	private Scene1 scene1;
	// Use this for initialization
	void Start () {
		//チュートリアル基本プレハブ
		//マジックナンバーわざと使ってます。早くコーディングしたかったはず
		TutorialFlag = false;
		//マジックナンバーわざと使ってます。早くコーディングしたかったはず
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
		if (TutorialFlag == true && scene1.GameStartFlag == true && StagePlayCount == 0)
		{
			scene1.TutorialFlag = true;
			scene1.GameStartFlag = false;
			Instantiate (Resources.Load ("Prefabs/TutorialMatatabi"));
			// TutorialMatatabi raises GameStartFlag again after growing, and this flag staying
			// false keeps a second popup from spawning.
			TutorialFlag = false;
		}
	}
}
