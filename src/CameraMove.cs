/*
 * Runs the start screen: the camera fades in from a white overlay, and then a tap starts the game.
 * The overlay then darkens to opaque and the next scene is chosen from a saved flag. Awake sizes
 * the orthographic camera to the screen aspect and sets the camera drifting right; Escape stops it
 * and opens a quit board. FixedUpdate's fade-in and Update's fade-out share the timer t, and
 * tempFlag blocks taps until the fade-in ends. EscapeFlag is set by either Escape or a start tap,
 * and once set it blocks further Escape handling and new starts.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	//解析度関係
	public float ScreenX,ScreenY;
	public float Aspect;
	//白画像
	public GameObject DeadIllust;
	//フラグ
	public bool tempFlag;

	//バージョンとIDの表示のやつ
	private GameObject IDandVersion;

	//ゲーム開始したときにCameraMoveをスタートさせるやつ
	private GameObject Tap;

	//時間
	private float t,t1;

	//抜けましょうのフラグ
	public float t_quit;

	//フェードインアウトタイム
	private float FadeInTime = 10f;
	private float FadeOutTime = 30f;

	//色
	public Color alpha;

	//アルファ値
	public float alphaNumber;

	//ゲームスタート
	public bool GameStartFlag;
	public bool GameStartFirstFlag;

	//ファーストフラグ
	private bool FirstLoad;

	public bool debugFlag;
	public int FirstFlag = 2;

	//サウンドが鳴ったかどうか
	public bool SoundFlag;

	//Escapeが連打されないように
	public bool EscapeFlag;

	//タップと判定するレイヤーさんたち
	int layerPose = (1 << 19);

	//押した場所
	private Vector3 tapPoint;

	//パスワードクラス
	private string DataSave;
	private Passward myencrypt;

	void Awake () {
		Time.timeScale = 1;
		myencrypt = GameObject.FindWithTag ("EncryptManager").GetComponent<Passward> ();
		DeadIllust = transform.FindChild("white").gameObject;
		IDandVersion = GameObject.Find ("IDandVersion");
		Tap = transform.FindChild ("Touch").gameObject;
		DeadIllust.renderer.material.color = new Color(1f,1f,1f,1f);
		IDandVersion.guiText.font.material.color = new Color(1f,1f,1f,1f);
		alpha = new Color(0,0,0,1);

		ScreenX = Screen.width;//横幅
		ScreenY = Screen.height;//縦
		// Aspect is height over width. Below 0.5625, which is wider than 16:9, the size stays
		// 5.39; otherwise it scales, so a screen 1080 wide and 1920 tall gives about 17.07.
		Aspect = ScreenY / ScreenX;//アスペクト比を取得する
		
		//カメラのサイズをアスペクト比に合わせて変更する
		if (Aspect < 0.5625f) {
			camera.orthographicSize = 5.39f;
		} else {
			camera.orthographicSize = 9.6f * Aspect;
		}

		// バージョン表記のフォントサイズをアスペクト比に合わせて変更する
		IDandVersion.guiText.fontSize = 20 * Screen.width / 840;
		rigidbody.velocity = new Vector3(1,0,0);
		tempFlag = true;

		//60fpsにする
		Application.targetFrameRate = 60;

		//サウンドのフラグをつける
		SoundFlag = true;

		//Escapeフラグ
		EscapeFlag = false;
	}

	// Use this for initialization
	void Start () {

		//Debug
		debugFlag = false;

		//最初に始めたかどうかのフラグ
		FirstLoad = true;

		// セーブデータパスワードを作成する
		DataSave = myencrypt.MyEncryption("OpeningClear");
		//最初に始めたかどうかわかるやつ
		if (SaveDataManager.GetInt(DataSave,0)!=0){
			FirstFlag = SaveDataManager.GetInt(DataSave,0);
		} else {
			FirstFlag = 0;
		}

		//セーブする
		SaveDataManager.Save();
	}
	
	// Update is called once per frame
	void Update () {
		//諸々の時間プラス
		t_quit += Time.deltaTime;

		//抜け防止
		if (t_quit > 0.8f && EscapeFlag == false && Input.GetKey(KeyCode.Escape)) {
			rigidbody.velocity = new Vector3(0f,0f,0f);
			//決定音
			AudioManager.Instance.PlaySE("Yajirusi");
			//透明ブロックを張る
			DeadIllust.renderer.material.color = new Color(0,0,0,0.4f);
			Instantiate(Resources.Load("Prefabs/QuitBoard"));
			EscapeFlag = true;
		}

		//フェードインが終わったかどうか
		if (tempFlag == false) {
			tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// マウスのボタン
			if(Input.GetMouseButtonDown (0)&&Physics2D.Raycast(tapPoint,-Vector2.up, 0,layerPose) == false && EscapeFlag == false) {
				GameStartFirstFlag = true;
			}
		
			if(Input.GetMouseButtonUp (0) && Physics2D.Raycast(tapPoint,-Vector2.up, 0,layerPose) == false && GameStartFirstFlag && EscapeFlag == false){
				//エスケープする
				EscapeFlag = true;

				//画面遷移するフラグのために
				GameStartFlag = true;

				//決定音
				if (SoundFlag) {
					AudioManager.Instance.PlaySE("StartButton");
					SoundFlag = false;
				}
			}
		}
		// フェードアウトの処理をする
		if (FirstLoad && GameStartFlag){
			t += Time.deltaTime;

			//不透明に近くなる
			if (DeadIllust.renderer.material.color.a != 1) {
				// Only the alpha channel of alpha is set, so each frame adds t/FadeOutTime to
				// opacity. Because t keeps growing from where the fade-in left it, the steps speed
				// up.
				DeadIllust.renderer.material.color = DeadIllust.renderer.material.color + alpha * t / FadeOutTime;
				IDandVersion.guiText.font.material.color = IDandVersion.guiText.font.material.color - alpha * t / FadeOutTime;
				//もし1より大きくなったら1にしちゃう
				if (DeadIllust.renderer.material.color.a > 1) {
					// The clamp makes opacity exactly 1, which the check above needs before it
					// switches to loading a scene.
					DeadIllust.renderer.material.color = new Color(0f,0f,0f,1f);
				}
			}
			//一定時間経ったら何かしらカメラ変える
			else {
				try {
					//最初に始めたかどうか
					if (FirstFlag == 0){
						//そのあとのフラグを被らせる
						FirstLoad = false;
						//読み込むシーン
						Application.LoadLevel("Opning");
					}
					else
					{
						//そのあとのフラグを被らせる
						FirstLoad = false;
						//読み込むシーン
						Application.LoadLevel("StageSelect");
					}
				}
				catch {
					//読み込むシーン
					Application.LoadLevel("Splash1");
				}
			}
		}
		//タップが点滅する
		t1 += Time.deltaTime;
		// The tap prompt shows for 0.8 s and hides for 0.8 s, a cycle of 1.6 s.
		if (t1 > 0.8f) {
			Tap.renderer.enabled = false;
		}
		if (t1 > 1.6f) {
			t1 = 0;
			Tap.renderer.enabled = true;
		}
	}
	void FixedUpdate(){
		//フェードインする
		if (tempFlag) {
			t += Time.deltaTime;
			//だんだん目に優しい?色になる
			if (DeadIllust.renderer.material.color.a != 0) {
				DeadIllust.renderer.material.color = DeadIllust.renderer.material.color - alpha * t / FadeInTime;
				if (DeadIllust.renderer.material.color.a < 0) {
					DeadIllust.renderer.material.color = new Color(0f,0f,0f,0f);
				}
			}
			//終わったらフラグを折る
			else {
				tempFlag = false;
			}
		}
	}
}
