/*
 * Background layer that moves at the camera's horizontal speed divided by 1.3. After leaving view,
 * it jumps 38.36 units right once it is more than 15 units behind the camera.
 */
using UnityEngine;

public class TitleBackGround : MonoBehaviour {
		GameObject Camera;
		bool MoveFlag;
		// Use this for initialization
		void Start () {
				MoveFlag = false;
				Camera = GameObject.FindWithTag ("MainCamera");
		}
	
		// Update is called once per frame
		void Update () {
				rigidbody2D.velocity = Vector2.right *Camera.rigidbody.velocity.x/1.3f;
				
				if(MoveFlag){
				
						if(transform.position.x <Camera.transform.position.x-15f)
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
