/*
 * Adds a constant torque to the Rigidbody2D each frame. It compares the absolute z component of
 * the rotation quaternion with the last frame's value, and when that value grows by 5 or more it
 * sets the rotation to 5 degrees about z instead.
 */
using UnityEngine;

/// <summary>
/// 等速回転させるもの（Piston支え用）
/// </summary>
public class Gear : MonoBehaviour {
    //　速度やら角度制限やら定数
    private const float FORCERATE = 5.0f;
    private const float MAXSPEED = 5.0f;
    private const float MAXROTATE = 0.02f;

    private float ForwardRotate;//回転力制限解除用 
    private float NowRotate;// 回転力制限解除用

    public float debug;

	// Use this for initialization
	void Start () {
        ForwardRotate = transform.rotation.z; // z軸の回転を記録しておく
    }
	
	// Update is called once per frame
	void Update () {
        NowRotate = transform.rotation.z;


        if (NowRotate < 0)
        {
            NowRotate *= -1;
        }
        // ForwardRotate is stored signed at the end of each frame, so its sign is removed here.
        if(ForwardRotate < 0)
        {
            ForwardRotate *= -1;
        }
        if (NowRotate - ForwardRotate >= 5.0f)
        {
            ForwardRotate = transform.rotation.z;
            transform.rotation = Quaternion.Euler(0, 0, 5);
        }
        else
        {
            GetComponent<Rigidbody2D>().AddTorque(FORCERATE);
            ForwardRotate = transform.rotation.z;
        }
        debug = ForwardRotate;

	}
}
