/*
 * Drives a parallax background layer through its Rigidbody2D in FixedUpdate. When the camera's x
 * equals Scene1.FormerPosition, the layer drifts right at a speed that grows with flag_speed.
 * Otherwise it follows the camera's 3D Rigidbody x velocity, scaled down. While DeadFlag is true,
 * it also snaps back to its start position.
 */
using UnityEngine;

public class BackGroudMiddle : MonoBehaviour {

	private const float MAXSPEED = 2.5f;  //この値は背景の最大スピードを表す
	private const float SPEEDUPRATIO = 2.1f;
	public float BackGroundSpeed = 3.0f;
	private GameObject Camera;
	private bool isScene;
	private Scene1 scene1; //Scene1コンポーネントをアタッチしているCameraのコンポーネント

	/// <summary>
	/// Holds the last x velocity set, so it can be seen in the inspector.
	/// </summary>
	public float debug;

	public float CheckPositionX; //シーン開始時の座標
	public float CheckPositionY;
	public float CheckPositionZ;

	// Use this for initialization
	void Start () {
		//Main Cameraオブジェクトの取得
		Camera = GameObject.FindWithTag ("MainCamera");

		//シーン開始時に、リスポーンのために座標をチェック（ここでは黒画面からの復帰を想定してる）
		CheckPositionX = this.transform.position.x;
		CheckPositionY = this.transform.position.y;
		CheckPositionZ = this.transform.position.z;

		//Main CameraオブジェクトからScene1コンポーネントを取得(なければisSceneに偽をいれて関連処理をしないように)
		if (Camera.GetComponent<Scene1>() != null) {
			scene1 = Camera.GetComponent<Scene1> ();
			isScene = true;
		} else {
			isScene = false;
		}
	}

	void FixedUpdate () {

		//Scene1コンポーネント使う場合は呼ばれる
		if (isScene) {
			//scene1のDeadflagがTrueならば(1/2黒塗りにされた時)位置を初期化
			if (scene1.DeadFlag) {
				this.transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
			}

			if (scene1.FormerPosition == Camera.transform.position.x) {
				// With flag_speed 2, the speed is 2.5 × 2.1² = 11.025.
				GetComponent<Rigidbody2D>().velocity = Vector2.right * MAXSPEED * Mathf.Pow (SPEEDUPRATIO,scene1.flag_speed);
			} else {
				// For example, a camera x velocity of 9 with BackGroundSpeed 3 gives 3. This needs
				// a 3D Rigidbody on the camera.
				GetComponent<Rigidbody2D>().velocity = Vector2.right * Camera.GetComponent<Rigidbody>().velocity.x/BackGroundSpeed;
			}

			debug = GetComponent<Rigidbody2D>().velocity.x; 
		}
	}

}
