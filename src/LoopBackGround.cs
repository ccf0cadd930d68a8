/*
 * Loops a background layer with its own bookkeeping as well as OnBecameInvisible. Start records
 * the starting position and notes whether the camera has Scene1, and only then does Update or
 * FixedUpdate act. CameraBlackOut is seen in one Update, which sets DeadCountFlag. The next Update
 * restores the start position and wraps it by 38.36 units if it sits too far from the camera.
 * FixedUpdate sets the velocity from Scene1 speed data or from the camera velocity.
 */
using UnityEngine;

public class LoopBackGround : MonoBehaviour {

	//OnBecameInvisible() でループしていたが、画面がスクロールしない時、
	//縦スクロールのときには改造が必要なため、自作クラスでスクロールしていないときにループさせるスクリプト

	public float CheckPositionX;
	public float CheckPositionY;
	public float CheckPositionZ;

	private GameObject Camera;
	public int Count;
	public bool DeadCountFlag;

	private bool isScene;
	private bool StartFlag; //OnBecameInvisibleの初動作防止用

	public float BackGroundSpeed = 1.3f;

	public float MAXSPEED = 2.5f;
	public float SPEEDUPRATIO = 1.2f;
	public float debug;

	// Use this for initialization
	void Start () {
		DeadCountFlag = false;
		// Count is set here but not read by the shown code.
		Count = 10;
		Camera = GameObject.FindWithTag ("MainCamera");

		CheckPositionX = transform.position.x;
		CheckPositionY = transform.position.y;
		CheckPositionZ = transform.position.z;

		if (Camera.GetComponent<Scene1> ()) {
			isScene = true;
		} else {
			isScene = false;
		}

		StartFlag = true;
	}
		 
	// Update is called once per frame
	void Update () {

		if (isScene) {
			if (DeadCountFlag == true) {
				transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
				DeadCountFlag = false;
				// The thresholds are half the 38.36 step. For example, start x 0 with camera x 30
				// gives 0 ≤ 10.82, so the layer moves to 38.36. At most one step is applied per
				// restore.
				if (transform.position.x <= Camera.transform.position.x - 19.18f) {
					transform.position = new Vector3 (transform.position.x + 38.36f, transform.position.y, transform.position.z);
				} else if (transform.position.x >= Camera.transform.position.x + 19.19f) {
					transform.position = new Vector3 (transform.position.x - 38.36f, transform.position.y, transform.position.z);
				}
			}

			// The flag is raised after the restore check, so the restore happens on the following
			// frame, and it repeats every frame while CameraBlackOut stays true.
			if (Camera.GetComponent<Scene1> ().CameraBlackOut) {
				DeadCountFlag = true;
			}
		}
	}

	void FixedUpdate(){

		if (isScene) {
			if (Camera.GetComponent<Scene1>().FormerPosition == Camera.transform.position.x) {
				// Has no AirSpeed term, e.g. flag_speed 0 gives 2.5 × 1.2⁰ = 2.5.
				rigidbody2D.velocity = Vector2.right * MAXSPEED * Mathf.Pow (SPEEDUPRATIO, Camera.GetComponent<Scene1> ().flag_speed);
			} else {
				// A camera x velocity of 2.6 gives 2.6 / 1.3 = 2.0, so the layer trails the
				// camera.
				rigidbody2D.velocity = Vector2.right * Camera.rigidbody.velocity.x / BackGroundSpeed;
			}
		}
	}

	void OnBecameInvisible(){
		if (StartFlag && Camera != null) {
			// Only a layer lost on the camera's left jumps, by the same 38.36 used in Update.
			if (transform.position.x < Camera.transform.position.x) {
				transform.position = new Vector3 (transform.position.x + 38.36f, transform.position.y, transform.position.z);
			}
		}
	}
}
