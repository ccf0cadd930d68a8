using UnityEngine;

public class OmotenashiBanner : MonoBehaviour {

	OmotenashiManager omotenashimanager;

	// Use this for initialization
	void Start () {
		// OmotenashiManager must sit on the same GameObject; the ad calls below use it without a
		// null check.
		omotenashimanager = GetComponent<OmotenashiManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// レベルがロードされた時に呼ばれる
	/// Called when the level was loaded.
	/// </summary>
	void OnLevelWasLoaded(){		

		//呼ばれたシーンの名前を取得
		if (Application.loadedLevelName == "MainMenu") {
			// Only the scene named "MainMenu" shows banner and popup; every other scene hides the
			// ad.
			omotenashimanager.ShowAd (OmotenashiManager.Banner.Bottom);
			omotenashimanager.ShowPopUp (OmotenashiManager.PopUp.Bottom_Left);
		} else {
			omotenashimanager.HideAd ();
		}
	}
}
