/*
 * Same trigger as the collision tutorial, but it leaves the camera moving: TutorialItem holds the
 * camera still itself. It raises Scene1.TutorialFlag and spawns that popup once, then the object
 * destroys itself, as it does at once on later plays.
 */
using UnityEngine;

public class TutorialColStage3 : MonoBehaviour {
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
		if (TutorialFlag == true)
		{
			if (Camera.transform.position.x > 13f && scene1.GameStartFlag == true)
			{
				scene1.TutorialFlag = true;
				Instantiate (Resources.Load ("Prefabs/TutorialItem"));
				TutorialFlag = false;
			}
		} 
		else
			Destroy (gameObject);
	}
}
