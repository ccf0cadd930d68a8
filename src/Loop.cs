using UnityEngine;
/// <summary>
/// Looping background tile: once it has gone off screen and is 12 units left of the camera, it
/// jumps 53 units ahead.
/// </summary>
public class Loop : MonoBehaviour {
	private GameObject Camera;
	private bool MoveFlag;
	// Use this for initialization
	void Start () {
		Camera = GameObject.FindWithTag ("MainCamera");
	
	}
	
	// Update is called once per frame
	void Update () {
		if (MoveFlag==true) {
			if(transform.position.x<Camera.transform.position.x-12){
				// 53 must equal the total width of the looping tiles, or gaps or overlaps appear.
				transform.position = new Vector3 (transform.position.x+53, transform.position.y, transform.position.z);
				MoveFlag=false;
			}
		}
	

	
	 
	}
	void OnBecameInvisible(){
		MoveFlag=true;
		
	}

}
