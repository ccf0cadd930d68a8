using UnityEngine;

/// <summary>
/// Item tutorial popup placed 4.5 units right of the Tutorial-tagged object. It plays the arrow
/// sound and grows Board toward (1, 0.5) over ChangeTime while holding the camera still, then
/// freezes time. Two taps, each taken after more than 10 frames, first switch to the second text
/// and shade, then clear Scene1.TutorialFlag, restore timeScale and 60 fps, and destroy the popup.
/// </summary>
public class TutorialItem : MonoBehaviour {
	public bool TapFlag1;
	public bool TapFlag2;
	private GameObject Camera;
	private GameObject Tutorial;
	private GameObject Arrow1;
	private GameObject Arrow2;
	private GameObject Board;
	private GameObject String1;
	private GameObject String2;
	private GameObject Kuromaku2;
	public bool SizeFlag;
	private float ChangeTime = 0.2f;
	private int Count;
	private float t1;
	private bool SEFlag;
	// Use this for initialization
	void Awake()
	{	Camera = GameObject.FindWithTag ("MainCamera");
		Tutorial = GameObject.FindWithTag ("Tutorial");
		transform.position = new Vector3 (Tutorial.transform.position.x +4.5f, Tutorial.transform.position.y, Tutorial.transform.position.z + 1f);
	}
	void Start () {
		Arrow1 = transform.FindChild ("arrow1").gameObject;
		Arrow2 = transform.FindChild ("arrow2").gameObject;
		Board = transform.FindChild ("Board").gameObject;
		String1 = Board.transform.FindChild ("1").gameObject;
		String2 = Board.transform.FindChild ("2").gameObject;
		Kuromaku2 = transform.FindChild ("Kuromaku2").gameObject;
		String1.renderer.enabled = true;
		String2.renderer.enabled = false;
		Board.transform.localScale = new Vector3 (0.1f, 0.05f, 0.1f);
		TapFlag1 = true;
		TapFlag2 = false;
		SizeFlag = false;
		Arrow1.renderer.enabled = false;
		Arrow2.renderer.enabled = false;
		renderer.enabled = true;
		Kuromaku2.renderer.enabled = false;
		t1 = 0;
		Application.targetFrameRate = 30;
		SEFlag = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(SizeFlag == false)
		{
			if(SEFlag == true)
			{
			AudioManager.Instance.PlaySE("Yajirusi");
			SEFlag = false;
			}
			Camera.rigidbody.velocity = new Vector3(0f,0f,0f);
			//大きさを変えたい
			t1+= Time.deltaTime;
			if(t1 > ChangeTime)
				t1 = ChangeTime;
			// y grows at half the x rate, so the board ends at (1, 0.5). x reaches 0.9 when t1 is
			// 0.16 s of 0.2.
			Board.transform.localScale = new Vector3(0.1f+1f*t1/ChangeTime,0.05f+0.5f*t1/ChangeTime,0.1f+1f*t1/ChangeTime);
			if(Board.transform.localScale.x>=0.9f)
			{
				Board.transform.localScale = new Vector3(1f,0.5f,1f);
				SizeFlag = true;
				Arrow1.renderer.enabled = true;
			}
		}
		if(SizeFlag == true)
		{
			//出現した
			if(TapFlag2 == false)
			{
				// The freeze is reapplied every frame until the first tap sets TapFlag2. Time then
				// stays at 0 until the second tap sets it back to 1.
				Time.timeScale = 0f;
			}
			Count++;
			if(TapFlag1 == true && Count > 10)
			{
				if(Input.GetMouseButtonUp(0))
				{
				Arrow1.renderer.enabled = false;
				Arrow2.renderer.enabled = true;
				String1.renderer.enabled = false;
				String2.renderer.enabled = true;
				renderer.enabled = false;
				Kuromaku2.renderer.enabled = true;
				TapFlag1 = false;
				TapFlag2 = true;
				// Resetting Count means the release that turned the page cannot also pass the
				// Count > 10 test below in the same frame.
				Count = 0;
				}

			}
			if(TapFlag2 == true && Count >10)
			{
				if(Input.GetMouseButtonUp(0))
				{
				//値の変更はオブジェクトの方ではなく親クラス側で変動させる
				Camera.GetComponent<Scene1> ().TutorialFlag = false;
				Time.timeScale = 1.0f;
				Application.targetFrameRate = 60;
				Destroy (gameObject);
				}	
			}
		}
	}
}
