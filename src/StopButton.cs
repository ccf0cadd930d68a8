/*
 * Places the pause button by screen aspect. When Escape is pressed, the button is tapped or the
 * app is paused, it freezes time and spawns the Pose prefab. PoseFlag blocks a second menu and
 * hides the button until timeScale is nonzero again.
 */
using UnityEngine;

public class StopButton : MonoBehaviour {
	public bool PoseFlag;
	public float debug;
	public float ScreenX;
	public float ScreenY;
	public float Aspect;
		// Use this for initialization
	int i=0;
	void Start () {
		PoseFlag = false;
		ScreenX = Screen.width;
		ScreenY = Screen.height;
		Aspect = ScreenY/ScreenX;
		// Aspect is height over width. Below 0.5625 the x position follows the aspect: at 0.5, x =
		// -5.39/0.5 + 0.9 = -9.88.
		if(Aspect < 0.5625f)
		{
			transform.localPosition= new Vector3(-5.39f/Aspect+0.9f,4.49f,transform.localPosition.z);
			transform.localScale = new Vector3(0.54f,0.54f,1f);
			return;
		}
		transform.localPosition= new Vector3(-8.7f,9.6f*Aspect-0.9f,transform.localPosition.z);
		if(Aspect>=0.7f)
		{
			transform.localScale = new Vector3(0.6f,0.6f,1f);
			return;
		}
		transform.localScale = new Vector3(0.58f,0.58f,1f);

		
	}
	
	// Update is called once per frame
	void Update () {
		//ポーズ画面に飛ぶ機能と消える機能
		if(Input.GetKeyDown(KeyCode.Escape) && PoseFlag == false)
		{
			Time.timeScale = 0f;
			Instantiate (Resources.Load ("Prefabs/Pose"));
			PoseFlag = true;
		}
		if(PoseFlag == true)
		{
			  renderer.enabled = false;
		}

		// Whatever restores time also brings the button back here and rearms PoseFlag for the next
		// pause.
		if(Time.timeScale!=0)
		{
			 renderer.enabled = true;
			 PoseFlag = false;
		}
    }


	void OnMouseOver () {
        // With more than one finger down, the tap is ignored.
        if (Input.touchCount > 1) return;
		if(PoseFlag == false && Input.GetMouseButtonUp(0))
		{
	        AudioManager.Instance.PlaySE("Pose");
			Time.timeScale = 0f;	
			Instantiate (Resources.Load ("Prefabs/Pose"));
			PoseFlag = true;
		}	
	}
	void OnApplicationPause( bool pauseStatus )
	{
		if( pauseStatus && PoseFlag == false)
		{
			Time.timeScale = 0f;
			Instantiate (Resources.Load ("Prefabs/Pose"));
			PoseFlag = true;
		}
	}

}
