/*
 * Drop trap with two children: Rotate/Piston carries the swinging animation, and Stone is the body
 * that falls. A Child_Player entering the trigger hides Piston and makes Stone dynamic. The next
 * Scene1.CameraBlackOut after that returns Stone to its recorded start, reactivates Piston and
 * makes Stone kinematic again.
 */
using UnityEngine;

/// <summary>
/// 石が回転もしくは左右往復移動しながら落ちてくるもの
/// </summary>
public class FallStone : MonoBehaviour {
    GameObject Camera; //今使用しているカメラを取得する

    GameObject AnimeChild;//アニメさせたい子供を取得して入れておく場所
    GameObject FallChild; //落とすコンポーネントが付いたものを入れておく場所
    GameObject TempChild; //どアニメさせたいオブジェクトのチャイルドを一時的に格納しておく場所

    float PlayerX; //プレイヤーのX座標を格納しておくもの
                   //各数値格納するよう
    float StartPositionX;
    float StartPositionY;
    float StartPositionZ;
    float StartRotation;

    bool DeadFlag;
    /// <summary>
    /// Set by a drop and cleared by the reset, so the reset runs once per drop and only after one.
    /// </summary>
    bool ResetFlag;
    
    private Scene1 scene1;
	
	// Use this for initialization
	void Start () {
        Camera = GameObject.FindWithTag("MainCamera");

        #region カメラからScene1スクリプトを取得する
        if (Camera.GetComponent<Scene1>() != null)
        {
            scene1 = Camera.GetComponent<Scene1>();
        }
        #endregion
        // 回転用のやつの情報を変数に入れる
        TempChild = transform.FindChild("Rotate").gameObject;
        //　波のやつに割り振られているアニメ用のオブジェクトの情報を取得
        AnimeChild = TempChild.transform.FindChild("Piston").gameObject;
        //　落とす石のほうの情報をもらう
        FallChild = transform.FindChild("Stone").gameObject;

        //　その石の動きを止めておく
        FallChild.GetComponent<Rigidbody2D>().isKinematic = true;
        // fixedAngle false lets Stone rotate while it falls.
        FallChild.GetComponent<Rigidbody2D>().fixedAngle = false;

        StartPositionX = FallChild.transform.position.x;
        StartPositionY = FallChild.transform.position.y;
        StartPositionZ = FallChild.transform.position.z;
        // The start values are Stone's world position and z angle, not this object's.
        StartRotation = FallChild.transform.rotation.eulerAngles.z;

        ResetFlag = false;


    }

    // Update is called once per frame
    void Update()
    {
        if (ResetFlag == true)
        {
            // Blackout is read only while a reset is pending.
            DeadFlag = scene1.CameraBlackOut;

            if (DeadFlag == true)
            {
                ResetFlag = false;
                //　1回外に出たら戻すように。
                FallChild.transform.position = new Vector3(StartPositionX, StartPositionY, StartPositionZ);
                AnimeChild.SetActive(true);
                //　その石の動きを止めておく
                FallChild.GetComponent<Rigidbody2D>().isKinematic = true;
                FallChild.transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, StartRotation);

            }
        }
    }

    /// <summary>
    /// プレイヤーが範囲内に侵入したら波のアニメーションを止めて石を落とす物理判定をonにする
    /// </summary>
    /// <param name="collision"></param>
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Fires on every entry; repeated entries apply the same state again.
        if (collision.gameObject.tag == "Child_Player")
        {
            ResetFlag = true;
            AnimeChild.SetActive(false);
            FallChild.GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
}
