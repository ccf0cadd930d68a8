/*
 * Shows a quit dialog in front of the main camera and closes it either by the Android back key or
 * by a mouse release over the board, but only after 0.3 seconds have passed. Closing plays a
 * sound, makes the camera's "white" child transparent, pushes the camera along x, sets EscapeFlag
 * false and t_quit to 0.5 on CameraMove, and destroys the board.
 */
using UnityEngine;

public class QuitBoard: MonoBehaviour
{
	GameObject Camera;
	GameObject DeadIllust;

	private float t;
	private bool StartFlag;

	void Awake()
	{
		Camera = GameObject.FindWithTag ("MainCamera");
		// Two units further along z than the camera, at the same x and y.
		transform.position = new Vector3 (Camera.transform.position.x, Camera.transform.position.y, Camera.transform.position.z + 2);
	}

	// Use this for initialization
	void Start () 
	{
		DeadIllust = GameObject.FindWithTag("MainCamera").transform.FindChild("white").gameObject;

		t = 0;
		StartFlag = false;
	}

	void FixedUpdate()
	{

		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so t counts physics time;
		// StartFlag stays true after the wrap at 100, because only closing resets it.
		t = t + Time.deltaTime;
		if (t >= 0.3f)
		{
			StartFlag = true;

		}
		if (t > 100) {
			t = 0;
		}

	}

	void Update()
	{
		if(StartFlag == true && (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))) 
		{
			AudioManager.Instance.PlaySE("Yajirusi");
			DeadIllust.renderer.material.color = new Color(0f,0f,0f,0f);
			Camera.rigidbody.velocity = new Vector3 (1f, 0.0f, 0);
			Camera.transform.GetComponent<CameraMove>().EscapeFlag = false;
			Camera.transform.GetComponent<CameraMove>().t_quit = 0.5f;
			StartFlag = false;
			t = 0;
			Destroy(this.gameObject);

		} 

	}

	void OnMouseOver()
	{
		if (Input.touchCount > 1)
		{
			return;
		} 
		if(StartFlag == true && Input.GetMouseButtonUp (0)) 
		{
			AudioManager.Instance.PlaySE("Yajirusi");
			DeadIllust.renderer.material.color = new Color(0f,0f,0f,0f);
			Camera.rigidbody.velocity = new Vector3 (1f, 0.0f, 0);
			Camera.transform.GetComponent<CameraMove>().EscapeFlag = false;
			Camera.transform.GetComponent<CameraMove>().t_quit = 0.5f;
			StartFlag = false;
			t = 0;
			Destroy(this.gameObject);

		} 

	}
}
