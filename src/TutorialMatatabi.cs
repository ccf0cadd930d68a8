using UnityEngine;

/// <summary>
/// One-page popup centred on the camera, one unit further along z. It plays the arrow sound and
/// grows Board from 0.01 to full size over ChangeTime, then raises Scene1.GameStartFlag and freezes
/// time. After more than 10 frames a tap clears Scene1.TutorialFlag, restores timeScale 1 and 60
/// fps, and destroys the popup.
/// </summary>
public class TutorialMatatabi : MonoBehaviour {
	public bool TapFlag1;
	public bool TapFlag2;
	private GameObject Camera;
	private GameObject Arrow1;
	private GameObject Board;
	public bool SizeFlag;
	private float ChangeTime = 0.2f;
	private int Count;
	private float t1;
	private bool SEFlag;
	// Use this for initialization
	void Awake()
	{	Camera = GameObject.FindWithTag ("MainCamera");
		transform.position = new Vector3 (Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z + 1f);
		
	}
	void Start () {
		Arrow1 = transform.FindChild ("arrow1").gameObject;
		Board = transform.FindChild ("Board").gameObject;
		Board.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		TapFlag1 = true;
		TapFlag2 = false;
		t1 = 0;
		SizeFlag = false;
		Arrow1.renderer.enabled = false;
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
			//大きさを変えたい
			t1+= Time.deltaTime;
			if(t1 > ChangeTime)
				t1 = ChangeTime;
			// t1 is capped at ChangeTime, so the board passes 0.9 at t1 = 0.178 s and is then
			// snapped to 1.
			Board.transform.localScale = new Vector3(0.01f+1f*t1/ChangeTime,0.01f+1f*t1/ChangeTime,0.01f+1f*t1/ChangeTime);
			if(Board.transform.localScale.x>=0.9f)
			{
				Board.transform.localScale = new Vector3(1f,1f,1f);
				SizeFlag = true;
				Arrow1.renderer.enabled = true;
				// TutorialStage4 lowered GameStartFlag before spawning this popup, and it is
				// raised again here once the board is shown.
				Camera.GetComponent<Scene1> ().GameStartFlag = true;
			}
		}
		if(SizeFlag == true)
		{
			//出現した
			if(TapFlag2 == false)
			{
				// timeScale is forced to 0 every frame until the tap sets TapFlag2.
				Time.timeScale = 0f;
			}
			Count++;
			if(TapFlag1 == true && Count > 10)
			{
				if(Input.GetMouseButtonUp(0))
				{
				//値の変更はオブジェクトの方ではなく親クラス側で変動させる
				Camera.GetComponent<Scene1> ().TutorialFlag = false;
				//30FPSから戻す
				TapFlag1 = false;
				TapFlag2 = true;
				Time.timeScale = 1.0f;
				Application.targetFrameRate = 60;
				Destroy (gameObject);
				}
			}

		}

	}
}
