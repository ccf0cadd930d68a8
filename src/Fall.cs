/*
 * Holds the object kinematic until Scene1.FormerPosition reaches its x plus POSITION, then lets it
 * fall. Whenever Scene1.CameraBlackOut is on, it returns to its start position and z angle and
 * becomes kinematic again.
 */
using UnityEngine;

/// <summary>
/// 指定した位置まで待機後に落下を開始するもの
/// </summary>
public class Fall : MonoBehaviour {
    // プレイヤーの位置を入れて置くもの
    public float POSITION;
    // プレイヤーの現在地のポジションを取得するよう
    private float FormerPlayer;
    //カメラのオブジェクトを代入する
    private GameObject Camera;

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
        // Only the z angle is kept, and the reset uses it.
        StartRotationZ = transform.eulerAngles.z;

        //Mainカメラ情報をゲット
        Camera = GameObject.FindWithTag("MainCamera");

        // カメラオブジェクトのフラグを取得
        scene1 = Camera.GetComponent<Scene1>();

        // 再生する直前にプレイヤーの最終位置を取得できるようにする
        FormerPlayer = scene1.FormerPosition;
        // 重力と当たり判定を消しておく
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
    }
	
	// Update is called once per frame
	void Update () {
        // Example: an object at x 20 with POSITION 3 starts falling once FormerPosition is 23 or
        // more.
        FormerPlayer = scene1.FormerPosition;
        // ちゃんと通知されてたら
        if (transform.position.x + POSITION <= FormerPlayer)
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        }
        //場外に触れたら生成場所に戻す
        if (scene1.CameraBlackOut == true)
        {
            // This is checked after the fall test, so in a frame where both conditions hold the
            // object stays kinematic.
            transform.position = new Vector3(StartPositionX, StartPositionY, StartPositionZ);
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, StartRotationZ);
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }
}
