/*
 * On a stage's first play, waits until the camera passes x 13 with GameStartFlag up. It then halts
 * the camera, pins it at x 13.2, raises Scene1.TutorialFlag and spawns TutorialDead. After that,
 * or on any later play, it destroys itself.
 */
using UnityEngine;

public class TutorialCol : MonoBehaviour {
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
		if (TutorialFlag == true )
		{
			if (Camera.transform.position.x > 13f && scene1.GameStartFlag == true)
			{
				Camera.rigidbody.velocity = new Vector3 (0f, 0f, 0f);
				// Snapping to 13.2 gives the same camera position however far the last frame
				// overshot 13.
				Camera.transform.position = new Vector3(13.2f,Camera.transform.position.y,Camera.transform.position.z);
				scene1.TutorialFlag = true;
				Instantiate (Resources.Load ("Prefabs/TutorialDead"));
				TutorialFlag = false;
			}
		}

		else
			Destroy (gameObject);

	}
}
