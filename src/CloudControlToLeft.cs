/*
 * Drifts a cloud sprite to the left and wraps it to the right after it leaves view on the camera's
 * left. Start records width and start position and checks whether the main camera carries Scene1.
 * Only when it does do Update and FixedUpdate run. Update snaps the cloud back to its start during
 * CameraBlackOut. FixedUpdate combines the leftward AirSpeed with a share of the camera velocity.
 */
using UnityEngine;

public class CloudControlToLeft : MonoBehaviour {

	public float AirSpeed = 0.4f;
	public int RepeatNumber = 1;
	public float BackGroundSpeed = 1.3f;

	private GameObject Camera;
	public float Width;

	public float CheckPositionX;
	public float CheckPositionY;
	public float CheckPositionZ;

	private bool isScene;
	private bool StartFlag; //OnBecameInvisibleの初動作防止用

	private Scene1 scene1;

	public float MAXSPEED = 2.5f;
	public float SPEEDUPRATIO = 1.2f;


	
	// Use this for initialization
	void Start () {

		Camera = GameObject.FindWithTag("MainCamera");
		// Initial leftward drift; without Scene1 on the camera this is the only velocity ever set.
		rigidbody2D.velocity = new Vector2(-AirSpeed, 0);

		Width = GetComponent<SpriteRenderer> ().bounds.size.x;

		//最初の位置を記憶しておく
		CheckPositionX = transform.position.x;
		CheckPositionY = transform.position.y;
		CheckPositionZ = transform.position.z;

		// isScene gates every later use of scene1, so scenes without Scene1 skip blackout resets
		// and velocity updates.
		if (Camera.GetComponent<Scene1> ()) {
			scene1 = Camera.GetComponent<Scene1>();
			isScene = true;
		} else {
			isScene = false;
		}

		StartFlag = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (isScene) {
			if (scene1.CameraBlackOut) {
				transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
			} 
		}
	}

	void FixedUpdate(){

		if (isScene) {
			if (scene1.FormerPosition == Camera.transform.position.x) {
				// Both branches give -AirSpeed + camera x velocity / BackGroundSpeed, e.g. camera
				// 2.6 gives -0.4 + 2.0 = 1.6.
				rigidbody2D.velocity = -Vector2.right * AirSpeed + Vector2.right * Camera.rigidbody.velocity.x / BackGroundSpeed;
			} else {
				rigidbody2D.velocity = -Vector2.right * AirSpeed + Vector2.right * Camera.rigidbody.velocity.x / BackGroundSpeed;
			}
		}
	}

	

	void OnBecameInvisible(){
		// Camera is checked because this callback can run when no camera was found.
		if (StartFlag && Camera != null) {
			if (transform.position.x < Camera.transform.position.x) {
					// Steps right by Width × RepeatNumber minus 0.01, e.g. width 10 lands 9.99
					// units further right.
					transform.localPosition = new Vector3 (transform.localPosition.x + Width * RepeatNumber - 0.01f, transform.localPosition.y, transform.localPosition.z);
			}
		}
	}
}
