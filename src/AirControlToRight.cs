/*
 * Moves a sprite to the right at its own AirSpeed plus a speed tied to the main camera, and wraps
 * it back to the left once it leaves view on the camera's right. Start caches the camera's Scene1
 * component, sets a first velocity and records the sprite width and starting position. Update
 * sends the object back to that start while Scene1 reports CameraBlackOut. FixedUpdate picks the
 * speed from Scene1 or from the camera's rigidbody.
 */
using UnityEngine;

public class AirControlToRight : MonoBehaviour {

	public float AirSpeed = 1.0f;
	public int RepeatNumber = 2;
	public float BackGroundSpeed = 1.3f;

	private GameObject Camera;
	public float Width;

	public float CheckPositionX;
	public float CheckPositionY;
	public float CheckPositionZ;
	private Scene1 scene1;

	public float MAXSPEED = 2.5f;
	public float SPEEDUPRATIO = 1.2f;

	


	// Use this for initialization
	void Start () {
		Camera = GameObject.FindWithTag("MainCamera");

		if(Camera.GetComponent<Scene1>()){
			scene1 = Camera.GetComponent<Scene1>();
		}

		rigidbody2D.velocity = new Vector2(AirSpeed, 0);
		// World-space rendered width, used as the unit of the wrap step in OnBecameInvisible.
		Width = GetComponent<SpriteRenderer> ().bounds.size.x;

		//最初の位置を記憶しておく
		CheckPositionX = transform.position.x;
		CheckPositionY = transform.position.y;
		CheckPositionZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {

		if (scene1.CameraBlackOut) {
			transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
		} 
	}

	void FixedUpdate(){

		// Exact float comparison: when the camera's x equals Scene1.FormerPosition, speed grows
		// geometrically with flag_speed, e.g. flag_speed 2 gives 1.0 + 2.5 × 1.2² = 4.6.
		if (scene1.FormerPosition == Camera.transform.position.x) {
			rigidbody2D.velocity = Vector2.right * AirSpeed + Vector2.right * MAXSPEED * Mathf.Pow (SPEEDUPRATIO, scene1.flag_speed);
		} else {
			// Otherwise the object follows the camera's 3D rigidbody x velocity divided by
			// BackGroundSpeed, e.g. camera 2.6 gives 1.0 + 2.6 / 1.3 = 3.0.
			rigidbody2D.velocity = Vector2.right * AirSpeed + Vector2.right * Camera.rigidbody.velocity.x / BackGroundSpeed;
		}
	}

	void OnBecameInvisible(){
		// Only a sprite lost on the camera's right is moved, by Width × RepeatNumber, e.g. width 4
		// and RepeatNumber 2 shift it 8 units left.
		if (transform.position.x > Camera.transform.position.x) {
			transform.localPosition = new Vector3(transform.localPosition.x - Width * RepeatNumber, transform.localPosition.y, transform.localPosition.z);
		}
	}

}
