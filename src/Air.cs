/*
 * Builds a unit push direction from the object's z rotation when it wakes. While a collider tagged
 * Child_Player stays inside this trigger, it pushes that collider's parent Rigidbody2D along this
 * direction, more weakly the farther away it is.
 */
using UnityEngine;

public class Air : MonoBehaviour {
	
	Vector3 forceDirection = new Vector3(0,0,0);
	/// <summary>
	/// This is a rounded value, so the degree-to-radian conversion is slightly off; 90 degrees
	/// gives about (0.00004, 1) instead of exactly (0, 1).
	/// </summary>
	const float PI = 3.1415f;

	public float force = 1;
	
	float rotation;
	float rotationR;
	Vector3 rotate = new Vector3(0.0f,0.0f,0.0f);
	
	// Use this for initialization
	void Awake () {
		//回転している角度の値の取得
		rotation = transform.eulerAngles.z;
		
		//Unityの角度値（度）をラジアン値に変更
		rotationR = rotation * PI / 180;
		
		//XYｚに∠の一部を代入
		rotate.x = 1.0f*Mathf.Cos (rotationR);
		rotate.y = 1.0f*Mathf.Sin (rotationR);
		
		forceDirection = rotate;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerStay2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Child_Player")
		{
			//プレイヤーに向けて力を加える
			Vector3 nforce = force * forceDirection / Vector3.Distance (this.transform.position, collision.transform.position);
			// The tagged collider is on a child object, so the force goes to the parent's body.
			// For example, with force 1 and a distance of 2, the push is half the unit direction.
			collision.transform.parent.GetComponent<Rigidbody2D>().AddForce(nforce);
		}
	}
}
