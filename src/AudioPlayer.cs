/*
 * Picks background music from the current scene name every frame and asks the AudioManager
 * singleton to play menu or stage music. It also copies the pause state from Time.timeScale into
 * AudioManager every frame. While a fade-out started by FadeOut is running, no scene music is
 * chosen. When the fade ends, the music stops and isPlay is cleared. InitBGM restores pitch,
 * volume and isPlay for a new run.
 */
using UnityEngine;

public class AudioPlayer : SingletonMonoBehaviour<AudioPlayer> {

	public int debug;
	//現在のシーン
	private string sceneName;
	
	//BGM再生用
	private float fadeOut;
	private float fadeIn;
	private GameObject Camera_obj;
	
	private Component scene1;
	
	//フェードイン・アウトの時間計測用
	private float t;
	//ゲームスタートしたフラグ
	private bool isStart;
	//BGMがちょっとちがうとき
	public float temp;
	private bool isChangedPitch;

	//タイトルにいたかどうか
	private bool isTitle;
	// Use this for initialization
	void Start () {
		isTitle = false;
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		sceneName = Application.loadedLevelName; //現在のシーン名/BGM再生用の変数
		
		//ポーズ機能
		if (Time.timeScale == 0) {
			AudioManager.Instance.isPose = true;
		} else {
			AudioManager.Instance.isPose = false;
		}

		if (fadeOut > 0) { 
			//指定した時間をかける
			t += Time.deltaTime;
			// Volume falls in a straight line from 0.5 to 0 over the duration; with fadeOut 2 and
			// t 1 it is 0.25.
			AudioManager.Instance.bgmSource.volume = 0.5f - t / (2 * fadeOut);
			//指定した時間が経ったら
			if(t >= fadeOut) {
				//音を消す
				AudioManager.Instance.bgmSource.volume = 0;
				AudioManager.Instance.StopBGM();
				t = 0;
				// A negative value ends the fade, so the scene branches below run again on the
				// next frame.
				fadeOut = -1;
				//フラグを折る
				AudioManager.Instance.isPlay = false;
			}
		} else if (sceneName == "MainMenu") {
			AudioManager.Instance.PlayBGM("bgm_menu");
			isTitle = true;
		} else if (sceneName == "StageSelect" && !isTitle) {
			AudioManager.Instance.PlayBGM("bgm_menu");
		} else if (sceneName == "Ending" || sceneName == "Opning") {
			AudioManager.Instance.PlayBGM("bgm_stage");
			isTitle = false;
		} else if(sceneName.Substring(0,5) == "Stage" && sceneName.Substring(5,1) != "S") {
			AudioManager.Instance.PlayBGM("bgm_stage");
			isTitle = false;
		}
		
	}

	void OnLevelWasLoaded() {
		//シーンが移った時に呼ばれるやつ
		debug++;
		sceneName = Application.loadedLevelName;
		if(sceneName == "MainMenu" || sceneName == "Ending" || sceneName == "Stage1"){
			AudioManager.Instance.StopBGM();
		}
	}
	
	//ボタンを押した時に呼ばれる
	//ゲームスタートボタン
	public void StartButton() {
	}
	
	//ステージを選択したときに呼ばれる
	public void SelectStage() {
		AudioManager.Instance.PlaySE("button");
	}

	public void FadeOut(float duration) {
		fadeOut = duration;
	}
	
	public void FadeIn(float duration) {
		fadeIn = duration;
	}

	public void InitBGM(){
		//初期化　再度ゲームをもらうと初めから何回でもできるのでBGMの大きさを戻す
		AudioManager.Instance.bgmSource.pitch = 1f;
		AudioManager.Instance.bgmSource.volume = 0.2f;
		AudioManager.Instance.isPlay = true;
	}
}
