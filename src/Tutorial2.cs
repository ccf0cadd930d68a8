/*
 * Works like the tap tutorial but spawns TutorialParty. On a first play (StagePlayCount 0), the
 * first GameStartFlag raise makes it set Scene1.TutorialFlag, lower GameStartFlag and spawn the
 * prefab once.
 */
using UnityEngine;

public class Tutorial2 : MonoBehaviour {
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
		if (StagePlayCount == 0)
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
			//パーティークーポン
			Instantiate (Resources.Load ("Prefabs/TutorialParty"));
			TutorialFlag = false;
		}
	}
}
