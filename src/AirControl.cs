/*
 * Keeps an object wrapping around the main camera. It also puts the object back at its start
 * position on every frame where Scene1.CameraBlackOut is true. Start needs an object tagged
 * MainCamera that has a Scene1 component, because Update reads scene1 on every frame.
 */
using UnityEngine;

public class AirControl : MonoBehaviour {

	GameObject Camera;

	public float AirSpeed = 3.0f;
	private Scene1 scene1; //Scene1コンポーネントをアタッチしているCameraのコンポーネント

	/// <summary>
	/// Start fills these with the world position, and they are the target of the reset.
	/// </summary>
	public float CheckPositionX; //シーン開始時の座標
	public float CheckPositionY;
	public float CheckPositionZ;

	// Use this for initialization
	void Start () {
		//Main Cameraオブジェクトの取得
		Camera = GameObject.FindWithTag ("MainCamera");

		//Main CameraオブジェクトからScene1コンポーネントを取得
		scene1 = Camera.GetComponent<Scene1> ();

		//シーン開始時に、リスポーンのために座標をチェック
		CheckPositionX = this.transform.position.x;
		CheckPositionY = this.transform.position.y;
		CheckPositionZ = this.transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		//scene1のCameraBlackOutがTrueならば(1/2黒塗りにされた時)位置を初期化
		if (scene1.CameraBlackOut) {
			this.transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
		}
	}

	//カメラが映している範囲外にいる時に呼ばれるイベント
	void OnBecameInvisible(){
		// An object exactly at the camera's x counts as left. For example, with the camera at x=10
		// and the object at x=5, the object goes to x=50; at x=15 it would go to x=-30. y and z
		// stay unchanged.
		if (this.transform.position.x <= Camera.transform.position.x) { //背景の範囲より左に行き切ったら逆側の右に移動させる
			this.transform.position = new Vector3 (Camera.transform.position.x + 40.0f, this.transform.position.y, this.transform.position.z);
		} 
		else if (this.transform.position.x > Camera.transform.position.x ){ //背景の範囲より右に行き切ったら逆側の左に移動させる
			this.transform.position = new Vector3 (Camera.transform.position.x - 40.0f, this.transform.position.y, this.transform.position.z);
		}
	}
}
