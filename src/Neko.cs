/*
 * Keeps the object at its recorded start position and z angle, and kinematic, while
 * Scene1.CameraBlackOut is on, and makes it dynamic in every other frame.
 */
using UnityEngine;

/// <summary>
/// 指定したオブジェクトが指定した位置に来ることによって起こる演出の初期化をするもの
/// </summary>
public class Neko : MonoBehaviour {
    //今使用しているカメラを取得する
    GameObject Camera;

    // そのオブジェクトの生成位置の情報を格納する
    private float StartPositionX;
    private float StartPositionY;
    private float StartPositionZ;

    // その角度の情報を格納する
    private float StartRotationZ;
    
    // メッセージ書いた変数を取れるように
    private Scene1 scene1;
	
	// Use this for initialization
	void Start () {
        // 最初の初期値をここに格納する
        StartPositionX = transform.position.x;
        StartPositionY = transform.position.y;
        StartPositionZ = transform.position.z;
        // Only the z angle is kept for the reset.
        StartRotationZ = transform.eulerAngles.z;

        //Mainカメラ情報をゲット
        Camera = GameObject.FindWithTag("MainCamera");

        // カメラオブジェクトのフラグを取得
        scene1 = Camera.GetComponent<Scene1>();

        // 重力と当たり判定を消しておく
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
        //場外に触れたら生成場所に戻す
        if (scene1.CameraBlackOut == true)
        {
            // Applied again in every blackout frame, which holds the object in place until the
            // blackout ends.
            transform.position = new Vector3(StartPositionX, StartPositionY, StartPositionZ);
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, StartRotationZ);
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }
        else if (scene1.CameraBlackOut == false)
        {
            // The object therefore starts falling in the first frame without blackout, even though
            // Start made it kinematic.
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;

        }
    }
}
