using UnityEngine;

/// <summary>
/// Confirm button on the quit board. After a 0.3 second delay it shows a "Push" animation while
/// pressed, and when a press that started over it is released over it, it plays a sound and asks
/// the application to quit.
/// </summary>
public class QuitYes : MonoBehaviour {

	private float t;
	private bool StartFlag;
	private bool PushFlag;
	
	public string url;
	
	// Use this for initialization
	void Start () 
	{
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


		if(Input.GetMouseButton (0))
		{
			GetComponent<Animator>().SetBool("Push", true);
			PushFlag = true;
		}

		if(StartFlag == true && Input.GetMouseButtonUp (0) && PushFlag == true) 
		{
			AudioManager.Instance.PlaySE("Menu");
			GetComponent<Animator>().SetBool("Push", false);
			PushFlag = false;
			// Application.Quit has no effect in the editor, so the button appears to do nothing
			// there.
			Application.Quit();
			
		}
		
	}
	
}
