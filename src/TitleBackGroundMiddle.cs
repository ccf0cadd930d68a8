/*
 * Middle layer that moves at camera speed divided by 2.6, so 13 units/s becomes 5. After leaving
 * view, it jumps 38.36 units right once it is more than 12 units behind the camera.
 */
using UnityEngine;

public class TitleBackGroundMiddle : MonoBehaviour {
		GameObject Camera;
		bool MoveFlag;
		// Use this for initialization
		void Start () {
				MoveFlag = false;
				Camera = GameObject.FindWithTag ("MainCamera");
		}
	
		// Update is called once per frame
		void Update () {
				rigidbody2D.velocity = Vector2.right *Camera.rigidbody.velocity.x/2.6f;

				if(MoveFlag){
			
						if(transform.position.x <Camera.transform.position.x-12f)
						{
								
								transform.position = new Vector3 (transform.position.x +38.36f, transform.position.y, transform.position.z);
								MoveFlag=false;
						}
				}
		}
		
		void OnBecameInvisible(){
				MoveFlag = true;
		}
}
