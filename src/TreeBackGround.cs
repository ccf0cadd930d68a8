/*
 * Moves the tree layer that sits behind the city background on the stage select screen. It uses
 * the same reset and speed choice as NonLoopBackGround but with smaller constants, so it moves
 * more slowly. Update restores the start position during CameraBlackOut, and FixedUpdate sets the
 * velocity.
 */
using UnityEngine;

public class TreeBackGround : MonoBehaviour {

	//ステージ決定画の大都市背景があるとき、それよりさらに奥に表示される木々の背景のための移動処理

	public float CheckPositionX;
	public float CheckPositionY;
	public float CheckPositionZ;

	private GameObject Camera;
	public float debug;
	
	/// <summary>
	/// With 4.0, a camera x velocity of 2.6 gives 0.65, while the 1.3 layers get 2.0.
	/// </summary>
	public float BackGroundSpeed = 4.0f;

	public float MAXSPEED = 0.8f;
	public float SPEEDUPRATIO = 1.1f;

	
	// Use this for initialization
	void Start () {
		Camera = GameObject.FindWithTag ("MainCamera");
		
		CheckPositionX = transform.position.x;
		CheckPositionY = transform.position.y;
		CheckPositionZ = transform.position.z;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.GetComponent<Scene1> ().CameraBlackOut) {
			transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
		}
	}

	void FixedUpdate(){
		
		if (Camera.GetComponent<Scene1>().FormerPosition == Camera.transform.position.x) {
			// flag_speed 2 gives 0.8 × 1.1² = 0.968.
			rigidbody2D.velocity = Vector2.right * MAXSPEED * Mathf.Pow (SPEEDUPRATIO, Camera.GetComponent<Scene1> ().flag_speed);
		} else {
			rigidbody2D.velocity = Vector2.right * Camera.rigidbody.velocity.x / BackGroundSpeed;
		}
		// This public field mirrors the resulting x speed so it can be watched in the Inspector.
		debug = rigidbody2D.velocity.x;
	}
}
