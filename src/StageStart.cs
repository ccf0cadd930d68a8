/*
 * Builds the stage start board in Awake from the MISSION component on the main camera. It places
 * the board in front of the camera, shows the title of the current stage, marks the missions whose
 * flag is 1, and puts an icon for each mission's content type into one of three slots. On the
 * first play of stage 1 it also hides the menu button and moves the start button. Every child is
 * found by name, so a missing child throws when its gameObject is read.
 */
using UnityEngine;

public class StageStart : MonoBehaviour {
	
	private GameObject NBoard;
	private int StagePlayCount;
	private int StageNumber;
	private GameObject Camera;
	private GameObject M1;
	private GameObject M2;
	private GameObject M3;
	private GameObject N1;
	private GameObject N2;
	private GameObject N3;
	private GameObject S1;
	private GameObject S2;
	private GameObject S3;
	private GameObject S4;
	private GameObject S5;
	private GameObject S6;
	private GameObject MC1;
	private GameObject MC2;
	private GameObject MC3;
	private GameObject MC4;
	private GameObject MC5;
	private GameObject MC6;
	private GameObject MC7;
	private GameObject StartButton;
	private GameObject MenuButton;
	
	private int M1C;
	private int M2C;
	private int M3C;
	
	
	
	
	void Awake()
	{
		OmotenashiManager.instance.ShowAd(4);

		NBoard = gameObject.transform.FindChild("Board").gameObject;
		// The board renderer is switched off and back on within this one call, so only its final,
		// visible state is ever drawn.
		NBoard.renderer.enabled = false;

		Camera = GameObject.FindWithTag("MainCamera");
		// The board sits 0.6 above the camera and 11 further along z.
		transform.position = new Vector3(Camera.transform.position.x,Camera.transform.position.y + 0.6f,Camera.transform.position.z + 11);
		
		// StagePlayCount is read once here and is used only for the first-play check at the end.
		StagePlayCount = Camera.GetComponent<MISSION>().StagePlayCount;
		NBoard.renderer.enabled = true;
		
		M1 = gameObject.transform.FindChild("m1").gameObject;
		M2 = gameObject.transform.FindChild("m2").gameObject;
		M3 = gameObject.transform.FindChild("m3").gameObject;
		N1 = gameObject.transform.FindChild("nikukyu1").gameObject;
		N2 = gameObject.transform.FindChild("nikukyu2").gameObject;
		N3 = gameObject.transform.FindChild("nikukyu3").gameObject;
		
		S1 = gameObject.transform.FindChild("Stage1").gameObject;
		S2 = gameObject.transform.FindChild("Stage2").gameObject;
		S3 = gameObject.transform.FindChild("Stage3").gameObject;
		S4 = gameObject.transform.FindChild("Stage4").gameObject;
		S5 = gameObject.transform.FindChild("Stage5").gameObject;
		S6 = gameObject.transform.FindChild("Stage6").gameObject;
		
		MC1 = gameObject.transform.FindChild("mission1").gameObject;
		MC2 = gameObject.transform.FindChild("mission2").gameObject;
		MC3 = gameObject.transform.FindChild("mission3").gameObject;
		MC4 = gameObject.transform.FindChild("mission4").gameObject;
		MC5 = gameObject.transform.FindChild("mission5").gameObject;
		MC6 = gameObject.transform.FindChild("mission6").gameObject;
		MC7 = gameObject.transform.FindChild("mission7").gameObject;
		
		StartButton = gameObject.transform.FindChild("Start").gameObject;
		MenuButton = gameObject.transform.FindChild("Menu").gameObject;
		
		
		// Everything starts hidden except N1 to N3, and the checks below switch on only what the
		// current stage and missions need.
		S1.renderer.enabled = false;
		S2.renderer.enabled = false;
		S3.renderer.enabled = false;
		S4.renderer.enabled = false;
		S5.renderer.enabled = false;
		S6.renderer.enabled = false;
		
		M1.renderer.enabled = false;
		M2.renderer.enabled = false;
		M3.renderer.enabled = false;
		N1.renderer.enabled = true;
		N2.renderer.enabled = true;
		N3.renderer.enabled = true;
		
		MC1.renderer.enabled = false;
		MC2.renderer.enabled = false;
		MC3.renderer.enabled = false;
		MC4.renderer.enabled = false;
		MC5.renderer.enabled = false;
		MC6.renderer.enabled = false;
		MC7.renderer.enabled = false;
		
		// Only StageNumber 1 to 6 has a title; any other value leaves all six hidden.
		if(Camera.GetComponent<MISSION>().StageNumber == 1)
		{
			S1.renderer.enabled = true;
		}else if(Camera.GetComponent<MISSION>().StageNumber == 2)
		{
			S2.renderer.enabled = true;
		}else if(Camera.GetComponent<MISSION>().StageNumber == 3)
		{
			S3.renderer.enabled = true;
		}else if(Camera.GetComponent<MISSION>().StageNumber == 4)
		{
			S4.renderer.enabled = true;
		}else if(Camera.GetComponent<MISSION>().StageNumber == 5)
		{
			S5.renderer.enabled = true;
		}else if(Camera.GetComponent<MISSION>().StageNumber == 6)
		{
			S6.renderer.enabled = true;
		}else{
		}
		
		// M1 to M3 are shown only when the matching flag is exactly 1; the N objects stay visible
		// whatever the flags are.
		if(Camera.GetComponent<MISSION>().Mission1Flag == 1)
		{
			M1.renderer.enabled = true;
		}
		if(Camera.GetComponent<MISSION>().Mission2Flag == 1)
		{
			M2.renderer.enabled = true;
		}
		if(Camera.GetComponent<MISSION>().Mission3Flag == 1)
		{
			M3.renderer.enabled = true;
		}
		
		
		// The content types are copied into locals once, and each slot's chain below tests them in
		// order, so at most one branch per slot runs.
		M1C = Camera.GetComponent<MISSION>().Mission1ContentType;
		M2C = Camera.GetComponent<MISSION>().Mission2ContentType;
		M3C = Camera.GetComponent<MISSION>().Mission3ContentType;
		
		// Slot one sits 3 left of the board and 0.7 below it. Content types 1, 2, 3 and 6 map to
		// MC1, MC2, MC3 and MC7, and any other type leaves the slot empty. Assigning a Vector2 to
		// position sets z to 0.
		if(M1C == 1)
		{
			MC1.renderer.enabled = true;
			MC1.transform.position = new Vector2(transform.position.x -3f,transform.position.y -0.7f);
		}else if(M1C == 2)
		{
			MC2.renderer.enabled = true;
			MC2.transform.position = new Vector2(transform.position.x -3f,transform.position.y -0.7f);
		}else if(M1C == 3)
		{
			MC3.renderer.enabled = true;
			MC3.transform.position = new Vector2(transform.position.x -3f,transform.position.y -0.7f);
		}else if(M1C == 6)
		{
			MC7.renderer.enabled = true;
			MC7.transform.position = new Vector2(transform.position.x - 3f,transform.position.y -0.7f);
		}
		
		// Slot two sits directly under the board, 0.4 below it. Type 4 chooses MC4, MC5 or MC6
		// when CatsAliveJudgeNumber is 2, 3 or 6, and shows nothing for other values. Each icon is
		// a single object, so a type used by two slots ends up only where the later slot puts it;
		// for example, type 1 in slots one and two leaves MC1 at slot two.
		if(M2C == 1)
		{
			MC1.renderer.enabled = true;
			MC1.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
		}else if(M2C == 2)
		{
			MC2.renderer.enabled = true;
			MC2.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
		}else if(M2C == 3)
		{
			MC3.renderer.enabled = true;
			MC3.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
		}else if(M2C == 4 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber == 2))
		{
			MC4.renderer.enabled = true;
			MC4.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
			
		}else if(M2C == 4 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber == 3))
		{
			MC5.renderer.enabled = true;
			MC5.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
			
		}else if(M2C == 4 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber == 6))
		{
			MC6.renderer.enabled = true;
			MC6.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
			
		}else if(M2C == 6)
		{
			MC7.renderer.enabled = true;
			MC7.transform.position = new Vector2(transform.position.x ,transform.position.y - 0.4f);
		}
		
		
		
		// Slot three sits 3 right of the board and 0.7 below it. It is the only slot that accepts
		// type 5, which picks MC4, MC5 or MC6 from CatsAliveJudgeNumber2 instead.
		if(M3C == 1)
		{
			MC1.renderer.enabled = true;
			MC1.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
		}else if(M3C == 2)
		{
			MC2.renderer.enabled = true;
			MC2.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
		}else if(M3C == 3)
		{
			MC3.renderer.enabled = true;
			MC3.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
		}else if(M3C == 4 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber == 2))
		{
			MC4.renderer.enabled = true;
			MC4.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
			
		}else if(M3C == 4 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber == 3))
		{
			MC5.renderer.enabled = true;
			MC5.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
			
		}else if(M3C == 4 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber == 6))
		{
			MC6.renderer.enabled = true;
			MC6.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
			
		}else if(M3C == 5 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber2 == 2))
		{
			MC4.renderer.enabled = true;
			MC4.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
			
		}else if(M3C == 5 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber2 == 3))
		{
			MC5.renderer.enabled = true;
			MC5.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
			
		}else if(M3C == 5 && (Camera.GetComponent<MISSION>().CatsAliveJudgeNumber2 == 6))
		{
			MC6.renderer.enabled = true;
			MC6.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
			
		}else if(M3C == 6)
		{
			MC7.renderer.enabled = true;
			MC7.transform.position = new Vector2(transform.position.x + 3f,transform.position.y - 0.7f);
		}
		
		
		
		// On the first play of stage 1, the menu button is deactivated and the start button moves
		// 3.5 left of the board's centre, keeping the board's z.
		if(Camera.GetComponent<MISSION>().StageNumber == 1 && StagePlayCount == 0)
		{
			MenuButton.SetActive(false);
			StartButton.transform.position = new Vector3(transform.position.x - 3.5f,transform.position.y,transform.position.z);
		}
		
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
