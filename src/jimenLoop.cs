/*
 * Ground tile that loops forward. After leaving view, it jumps 57.5 units right once its x is more
 * than its own sprite width behind the camera's x.
 */
using UnityEngine;

public class jimenLoop : MonoBehaviour {
		GameObject Camera;
		public bool MoveFlag;
		public float Size;
		// Use this for initialization
		void Start () {
				Camera = GameObject.FindWithTag ("MainCamera");
				Size = GetComponent<SpriteRenderer> ().bounds.size.x;
		}
	
		// Update is called once per frame
		void Update () {
				if(MoveFlag){
			
						if(transform.position.x <Camera.transform.position.x-Size)
						{
								transform.position = new Vector3 (transform.position.x +57.5f, transform.position.y, transform.position.z);
								MoveFlag=false;
						}
				}
		}
		
		void OnBecameInvisible(){
				MoveFlag = true;
		}
}
