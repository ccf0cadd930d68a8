using UnityEngine;

/// <summary>
/// Cancel button on the quit board. After a 0.3 second delay it plays a "Push" animation while
/// pressed. When a press that started over it is released over it, it destroys its parent board and
/// restores the camera much as closing the board does, but with t_quit 0.3 instead of 0.5.
/// </summary>
public class QuitCancel : MonoBehaviour {

	private float t;
	private bool StartFlag;
	GameObject Camera;
	private bool PushFlag;

	GameObject DeadIllust;

	public string url;

	private GameObject QuitBoard;

	// Use this for initialization
	void Start () 
	{
		Camera = GameObject.FindWithTag("MainCamera");
		// The parent is taken to be the board itself, so destroying it later also removes this
		// button.
		QuitBoard = this.transform.parent.gameObject;

		DeadIllust = GameObject.FindWithTag("MainCamera").transform.FindChild("white").gameObject;

		t = 0;
		GetComponent<Animator>().SetBool("Push", false);
	}

	// Update is called once per frame
	void Update () 
	{
		t = t + Time.deltaTime;
		if (t >= 0.3f)
		{
			StartFlag = true;

		}
		if (t > 100) {
			t = 0;
		}


		
		
	}
	void OnMouseEnter()
	{
		if (StartFlag == true)
		{

			GetComponent<Animator>().SetBool("Push", true);
			
		}
		
	}
	void OnMouseExit()
	{
		if (StartFlag == true)
		{
			GetComponent<Animator>().SetBool("Push", false);
		}
		
	}
	void OnMouseOver()
	{

		if (Input.touchCount > 1)
		{
			return;
		} 



		// PushFlag records a press held over this button, so a release only counts if the press
		// was also here.
		if(Input.GetMouseButton (0))
		{
			GetComponent<Animator>().SetBool("Push", true);
			PushFlag = true;
		}



		if(StartFlag == true && Input.GetMouseButtonUp (0) && PushFlag == true) 
		{

			AudioManager.Instance.PlaySE("Cancel");
			GetComponent<Animator>().SetBool("Push", false);
			PushFlag = false;
			// Destroy takes effect at the end of the frame, so the camera updates below still run.
			Destroy(this.QuitBoard);

			DeadIllust.renderer.material.color = new Color(0f,0f,0f,0f);
			Camera.rigidbody.velocity = new Vector3 (1f, 0.0f, 0);
			Camera.transform.GetComponent<CameraMove>().EscapeFlag = false;
			Camera.transform.GetComponent<CameraMove>().t_quit = 0.3f;
			StartFlag = false;
			t = 0;

		} 
		
	}
	
}
