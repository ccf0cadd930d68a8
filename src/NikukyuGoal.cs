using UnityEngine;
/// <summary>
/// Goal-screen paw pad; SEFlag lets animation events switch its tap reaction on and off.
/// </summary>
public class NikukyuGoal : MonoBehaviour {
	
	// Use this for initialization
	public bool SEFlag;
	public float InitialSizeX;
	public float InitialSizeY;
	public float InitialSizeZ;
	void Start () {
		SEFlag = true;
		InitialSizeX = transform.localScale.x;
		InitialSizeY = transform.localScale.y;
		InitialSizeZ = transform.localScale.z;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonUp (0)) {
			transform.localScale = new Vector3(InitialSizeX,InitialSizeY,InitialSizeZ);
		}
		
		
	}


	
	void OnMouseOver(){
		if(Input.touchCount >1){return;}

		if (SEFlag == true && renderer.enabled == true) {
						if (Input.GetMouseButtonDown (0)) {
								AudioManager.Instance.PlaySE ("nikukyu");
						}
						if (Input.GetMouseButtonDown (0)) {
								transform.localScale = new Vector3 (transform.localScale.x + 0.4F, transform.localScale.y + 0.4F, transform.localScale.y + 0.4F);
						}
				}
	}
	/// <summary>
	/// Called by an animation event: turns the tap reaction back on.
	/// </summary>
	void NikukyuuFlag()
	{
				SEFlag = true;
	}
	void NikukyuuFlagFalse()
	{
		SEFlag = false;
	}




}
