/*
 * Moves a non-looping background for the stage select screen. It records the starting position in
 * Start. Each Update resets to that start during CameraBlackOut and sets the velocity from Scene1
 * speed data or from the camera velocity. It has no isScene guard, so the main camera must carry
 * Scene1.
 */
using UnityEngine;

public class NonLoopBackGround : MonoBehaviour {

	//ステージ決定画のための背景移動処理

	public float CheckPositionX;
	public float CheckPositionY;
	public float CheckPositionZ;

	private GameObject Camera;
	public float debug;

	public float BackGroundSpeed = 1.3f;

	public float MAXSPEED = 2.5f;
	public float SPEEDUPRATIO = 1.2f;

	
	// Use this for initialization
	void Start () {
		Camera = GameObject.FindWithTag ("MainCamera");

		CheckPositionX = transform.position.x;
		CheckPositionY = transform.position.y;
		CheckPositionZ = transform.position.z;

	}
	
	// Update is called once per frame
	void Update () {
		// The blackout reset comes first, and the velocity below is still set in the same frame.
		if (Camera.GetComponent<Scene1> ().CameraBlackOut) {
			transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
		}

		// Velocity is set in Update here, not in FixedUpdate. Matching FormerPosition gives 2.5 ×
		// 1.2^flag_speed, and otherwise the camera x velocity is divided by 1.3.
		if (Camera.GetComponent<Scene1>().FormerPosition == Camera.transform.position.x) {
			rigidbody2D.velocity = Vector2.right * MAXSPEED * Mathf.Pow (SPEEDUPRATIO, Camera.GetComponent<Scene1> ().flag_speed);
		} else {
			rigidbody2D.velocity = Vector2.right * Camera.rigidbody.velocity.x / BackGroundSpeed;
		}

	}

}
