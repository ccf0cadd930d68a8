using UnityEngine;

/// <summary>
/// Runs a two-page popup set beside the Tutorial-tagged object, with the frame rate held at 30
/// throughout. Update steps through stages keyed by its flags. Stage one grows Board over
/// ChangeTime with the camera held still, then freezes time. A tap swaps to Board2, the second
/// arrow and text. Stage three sets Board2 to full size and freezes time again. A final tap clears
/// Scene1.TutorialFlag, restores timeScale 1 and 60 fps, and destroys the popup.
/// </summary>
public class TutorialDead : MonoBehaviour {
	//オブジェクトの定義
	private GameObject Tutorial;
	private GameObject Camera;
	private GameObject Arrow1;
	private GameObject Arrow2;
	private GameObject Board;
	private GameObject Board2;
	private GameObject String1;
	private GameObject String2;
	private GameObject Kuromaku2;
	//オブジェクト関連のフラグ
	public bool TapFlag1;
	public bool TapFlag2;
	public bool TapFlag3;
	private int Count;
	public bool SizeFlag;
	public bool SizeFlag2;
	private float t1;
	private bool SEFlag;
	//ポップアップ、ポップダウンの速さ
	private float ChangeTime = 0.2f;
	//Awakeが始まったとき
	void Awake()
	{	Camera = GameObject.FindWithTag ("MainCamera");
		// If no object carries the Tutorial tag, FindWithTag returns null and the next line
		// throws.
		Tutorial = GameObject.FindWithTag ("Tutorial");
		//tutorialオブジェクトに合わせて配置
		transform.position = new Vector3 (Tutorial.transform.position.x + 3.1f, Tutorial.transform.position.y + 2.77f, Tutorial.transform.position.z + 1f);
	}
	//Start開始
	void Start () {
		//ゲームオブジェクトを取得して入れる
		Arrow1 = transform.FindChild ("arrow1").gameObject;
		Arrow2 = transform.FindChild ("arrow2").gameObject;
		Board = transform.FindChild ("Board").gameObject;
		Board2 = transform.FindChild ("Board2").gameObject;
		String1 = Board.transform.FindChild ("1").gameObject;
		String2 = Board2.transform.FindChild ("1").gameObject;
		Kuromaku2 = transform.FindChild ("Kuromaku2").gameObject;
		//フラグ達
		String1.renderer.enabled = true;
		String2.renderer.enabled = false;
		Board.renderer.enabled = true;
		Board2.renderer.enabled = false;
		Board.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		Board2.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		TapFlag1 = true;
		TapFlag2 = false;
		TapFlag3 = false;
		SizeFlag = false;
		SizeFlag2 = false;
		Arrow1.renderer.enabled = false;
		Arrow2.renderer.enabled = false;
		Kuromaku2.renderer.enabled = true;
		//自分の姿を消しておく
		renderer.enabled = false;
		t1 = 0;
		//チュートリアル中は30FPSに落としてコマ送り再生の不具合を抑えているYo
		Application.targetFrameRate = 30;
		//２重でSEが再生されない
		SEFlag = true;
	}
	
	// Update is called once per frame
	void Update () {

		//〜その１〜
	if(SizeFlag == false)
		{
			//もし出てない場合
			if(SEFlag == true)
			{
				//まだSE鳴らしてない場合は鳴らす
				AudioManager.Instance.PlaySE("Yajirusi");
				SEFlag = false;
			}
			//カメラを止める
			Camera.rigidbody.velocity = new Vector3(0f,0f,0f);
			//時間を足していく
			t1+= Time.deltaTime;
			//ChangeTimeで上限を作って計算している
			if(t1 > ChangeTime)
				t1 = ChangeTime;
			//現在の大きさにイージングかける感動した？お兄さんは感動した
			Board.transform.localScale = new Vector3(0.01f+1f*t1/ChangeTime,0.01f+1f*t1/ChangeTime,0.01f+1f*t1/ChangeTime);
			//上限であるところの1に到達したら画面を停止し、TAPを出現させる
			if(Board.transform.localScale.x>=0.9f)
			{
				Board.transform.localScale = new Vector3(1f,1f,1f);
				SizeFlag = true;
				Arrow1.renderer.enabled = true;
				// Update still runs with timeScale 0, so taps are read while play stays frozen.
				Time.timeScale = 0f;
				t1 = 0;
			}
		}
		//〜その２〜
		if(SizeFlag == true)
		{
			//インスタンス化したことによりバグらないように一瞬待たせてる
			Count++;
			if(TapFlag1 == true && Count >10)
			{
				if(Input.GetMouseButtonUp(0))
				{
				//ポップダウン　現在タイプ１からタイプ２への変換を意味している
				Board.renderer.enabled = false;
				Board2.renderer.enabled = true;
				Arrow1.renderer.enabled = false;
				Arrow2.renderer.enabled = true;
				String1.renderer.enabled = false;
				String2.renderer.enabled = true;
				Kuromaku2.renderer.enabled = false;
				renderer.enabled = true;
				TapFlag1 = false;
				SizeFlag2 = true;
				// SEFlag is rearmed so stage three plays the arrow sound once for the second page.
				SEFlag = true;
				Count = 0;
				Time.timeScale = 0f;
				}
			}
		}

		//〜その３〜
		if(SizeFlag2 == true && TapFlag3 == false)
		{
			//カメラを止める
			Camera.rigidbody.velocity = new Vector3(0f,0f,0f);
			//SEの再生
			if(SEFlag == true)
			{
				AudioManager.Instance.PlaySE("Yajirusi");
				SEFlag = false;
			}
			t1+= Time.deltaTime;
			//上限の設定
			if(t1 > ChangeTime)
				t1 = ChangeTime;
			// The scale is set straight to 0.92, already past the 0.9 test, so stage three
			// finishes on its first frame.
			Board2.transform.localScale = new Vector3(0.92f,0.92f,0.92f);
			if(Board2.transform.localScale.x>=0.9f)
			{
				Board2.transform.localScale = new Vector3(1f,1f,1f);
				TapFlag3 = true;
				// Resetting Count makes the final tap wait another 10 frames, so the tap that
				// turned the page cannot also close it.
				Count = 0;
				Time.timeScale = 0f;
			}
		}
		//〜その４〜
		if(TapFlag3 == true && Count >10)
		{
			if(Input.GetMouseButtonUp(0))
				{
				//フラグをスクリプトを介して変更
				Camera.GetComponent<Scene1> ().TutorialFlag = false;
				Time.timeScale = 1.0f;
				//FPSを60に変更
				Application.targetFrameRate = 60;
				//オブジェクトの削除
				Destroy (gameObject);
				}	
		}

	}
}
