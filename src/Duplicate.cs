/*
 * Sleeping-cat gimmick that spawns an extra player from a pool of deactivated Player objects. A
 * Child_Player entering its trigger starts the sleep animation, disables the collider and sets
 * DuplicateFlag. Once the Col1 child's DuplicateCol also reports a hit, the jump animation starts.
 * When AnimeEndFlag is true, the gimmick hides itself, copies size, mass and speed values from the
 * first active player, and activates one inactive player of CatType beside it with a push.
 * Scene1.CameraBlackOut restores the start position, the animator flags and the DuplicateCol
 * flags, so the sequence can run again.
 */
using UnityEngine;

/// <summary>
/// プレイヤーが触れるとジャンプ演出の後に新しい猫を出現させるギミック
/// </summary>
public class Duplicate : MonoBehaviour {
    //今使用しているプレイヤーを取得する
    private GameObject[] Players;

    // 当たり判定生きてるか確認するもの
    private bool CollisionFlag;

    //Mainカメラの情報をゲットする
    public GameObject Camera;

    //各数値格納するよう
    float StartPositionX;
    float StartPositionY;

    //アニメ
    public bool AnimeFlag;

    /// <summary>
    /// Treated as the end-of-jump signal; this class only sets it false in Start and never sets it
    /// true.
    /// </summary>
    public bool AnimeEndFlag;

    public bool DuplicateFlag;

    public GameObject Col;

    /// <summary>
    /// Lets the jump animation be triggered once per cycle; the blackout reset sets it back to
    /// true.
    /// </summary>
    public bool FirstFlag;

    GameObject[] Duplicates;

    /// <summary>
    /// Values 0 to 5 pick an animator flag and must match Player_A.TypeOfCat of a pooled player;
    /// other values set no animator flag.
    /// </summary>
    public int CatType;

    Vector3 PlayerSize;
    float PlayerMass;

    public float SpeedMode;

    private Scene1 scene1;

    public int FlagSpeed;
    // Use this for initialization
    void Start () {
        FirstFlag = true;
        // Requires a child named Col1 with DuplicateCol; FindChild returns null otherwise, and
        // .gameObject then throws.
        Col = transform.FindChild("Col1").gameObject;
        AnimeFlag = false;
        //プレイヤー情報をゲット
        Players = GameObject.FindGameObjectsWithTag("Player");
        // 何度も通り抜けれるように
        GetComponent<Collider2D>().isTrigger = true;
        // 1回場外に出たかどうか
        CollisionFlag = false;
        // 開始位置を記録しておく
        StartPositionX = transform.position.x;
        StartPositionY = transform.position.y;
        Camera = GameObject.FindWithTag("MainCamera");
        DuplicateFlag = false;
        AnimeEndFlag = false;

        #region カメラからScene1スクリプトを取得する
        // Without Scene1 on the camera, scene1 stays null and the blackout reset never runs.
        if (Camera.GetComponent<Scene1>() != null)
        {
            scene1 = Camera.GetComponent<Scene1>();
        }
        #endregion

        #region 最初にプレイしているタイプと同じ場合はタイプを0にする MISSIONスクリプトの場合
        // Example: a saved CatsType of 3 and a CatType of 3 make this type 0, so the Mike
        // animation plays and a type-0 pooled player is spawned.
        if (Camera.GetComponent<MISSION>() != null && CatType == Camera.GetComponent<MISSION>().CatsType)
        {
            CatType = 0;
        }
        #endregion

        transform.localScale = new Vector3(1.0f,1.0f,1.0f);
        // タイプごとにアニメーションを変えたり
        if (CatType == 0)
        {
            GetComponent<Animator>().SetBool("MikeFlag",true);
        }
        else if(CatType == 1)
        {
            GetComponent<Animator>().SetBool("ScottishFlag",true);
        }
        else if(CatType == 2)
        {
            GetComponent<Animator>().SetBool("AmerikanFlag",true);
        }
        else if(CatType == 3)
        {
            GetComponent<Animator>().SetBool("MuncikinFlag",true);
        }
        else if(CatType == 4)
        {
            GetComponent<Animator>().SetBool("PersianFlag",true);
        }
        else if (CatType == 5)
        {
            GetComponent<Animator>().SetBool("RussianFlag",true);
        }
        
        #region プレイヤーとの当たり判定を変更する
        // Halves the collider offset once; for example, center (0.4, 0.2) becomes (0.2, 0.1).
        GetComponent<BoxCollider2D>().center=  GetComponent<BoxCollider2D>().center / 2;
        #endregion

        #region スピード倍率の初期化
        // プレイヤーのスピード倍率を1にしておく
        SpeedMode = 1.0f; 
        #endregion
    }
	
	// Update is called once per frame
	void Update () {
        // １回当たった場合は戻す
        if(CollisionFlag == true && scene1 != null && scene1.CameraBlackOut == true)
        {
            transform.position = new Vector3(StartPositionX, StartPositionY);
            CollisionFlag = false;
            GetComponent<Renderer>().enabled = true;
            GetComponent<Collider2D>().enabled = true;
            DuplicateFlag = false;
            AnimeFlag = false;
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // DuplicateCol's flags are also reset, because its FirstFlag otherwise keeps it from
            // reporting a second hit.
            Col.GetComponent<DuplicateCol>().CollisionFlag = false;
            Col.GetComponent<DuplicateCol>().FirstFlag = true;


            #region アニメを全部スタート地点に戻す
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetBool("JumpFlag",false);
            GetComponent<Animator>().SetBool("AnimationStartFlag", false);
            GetComponent<Animator>().SetBool("SleepFlag",false);
            FirstFlag = true;
            #endregion
        }

        #region ジャンプアニメーションスタート
        // Needs both the main trigger and the Col1 hit, and FirstFlag limits it to one JumpFlag
        // per cycle.
        if (DuplicateFlag == true && Col.GetComponent<DuplicateCol>().CollisionFlag == true && FirstFlag == true)
        {
            GetComponent<Animator>().SetBool("JumpFlag", true);
            FirstFlag = false;
        }
        #endregion
        
        #region アニメーションが終わったらゲームオブジェクト生成(親・子・孫)させる
        // Runs every frame while both flags stay true. DuplicateFlag is cleared only when a
        // matching inactive player is found, so without one this block repeats.
        if (AnimeEndFlag == true && DuplicateFlag == true)
        {
            GetComponent<Animator>().SetBool("JumpFlag", false);
            GetComponent<Animator>().SetBool("AnimationStartFlag",false);
            GetComponent<Animator>().SetBool("SleepFlag",false);
            GetComponent<Renderer>().enabled = false;
            #region　取得したプレイヤーの数だけループ そのプレイヤーの大きさを取得し格納
            // The first active player is the template. If none is active, the size and mass from
            // the previous spawn are reused, and these are zero before any spawn.
            foreach  (GameObject activePlayer in Players)
            {
                if(true == activePlayer.activeSelf)
                {
                    PlayerSize = activePlayer.transform.localScale;
                    PlayerMass = activePlayer.GetComponent<Rigidbody2D>().mass;
                    SpeedMode = activePlayer.GetComponent<Player_A>().SpeedMode;

                    FlagSpeed = activePlayer.GetComponent<Player_A>().flag_speed;
                    break;
                }
            }
            #endregion
            #region オフになっている雛形を取得してオンにして生成させる
            // Players was filled in Start, and FindGameObjectsWithTag lists only active objects,
            // so only players that were active then and deactivated since can be picked here.
            foreach(GameObject newPlayer in Players)
            {
                if(false == newPlayer.activeSelf &&CatType == newPlayer.GetComponent<Player_A>().TypeOfCat)
                {
                    #region キャラクターを発生させる
                    newPlayer.gameObject.SetActive(true);
                    newPlayer.GetComponent<Rigidbody2D>().isKinematic=false;
                    newPlayer.transform.localScale = PlayerSize;
                    newPlayer.GetComponent<Rigidbody2D>().mass = PlayerMass;
                    #endregion

                    #region このギミックの位置にプレイヤーを出現
                    // Example: a gimmick at (10, 2) places the new player at (10.2, 2.3, 0).
                    newPlayer.transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.3f);
                    #endregion

                    #region プレイヤーが動ける状態にする
                    newPlayer.GetComponent<Player_A>().enabled_Player = true;
                    #endregion

                    #region 場面切り替わったら位置調整をかけるのをオフにする
                    newPlayer.GetComponent<Player_A>().OffscreenStart = false;
                    #endregion

                    #region 速度の引き継ぎ
                    newPlayer.GetComponent<Player_A>().flag_speed = FlagSpeed;
                    // Example: FlagSpeed 2 gives 3.5 × 1.44 = 5.04; Player_A applies SpeedMode.
                    newPlayer.GetComponent<Player_A>().MAXSPEED_X = 3.5f * Mathf.Pow(1.2f,FlagSpeed);
                    #endregion

                    #region　プレイヤー出現させた際に上に飛ぶ
                    // The forces are 126 × SpeedMode forward and 30 × SpeedMode up; with SpeedMode
                    // 1.5 that is 189 and 45.
                    newPlayer.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 70f*1.8f*SpeedMode );//前に飛ばす
                    newPlayer.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 30f * SpeedMode);//上に飛ばす
                    #endregion

                    #region レイヤーを親プレイヤーに変更
                    newPlayer.layer=LayerMask.NameToLayer("Parents_Player");
                    #endregion


                    #region アニメーションと更新を有効にする
                    newPlayer.GetComponent<Animator>().enabled = true;
                    newPlayer.GetComponent<Player_A>().enableUpdate = true;
                    
                    //生成したらまたたび持っていない状態に入る
                    newPlayer.transform.FindChild("Matatabi").gameObject.SetActive(false);
                    // Clearing this stops the spawn block from running again in the next frame.
                    DuplicateFlag = false;
                    #endregion

                    #region スピード倍率を引き継ぐ
                    newPlayer.GetComponent<Player_A>().SpeedMode = SpeedMode;
                    #endregion
                    break;
                }
                
            }
            #endregion

            #region DuplicateColのコールフラグをfalse
            // DuplicateCol.FirstFlag stays false, so Col1 cannot report again until the blackout
            // reset.
            Col.GetComponent<DuplicateCol>().CollisionFlag = false;
            #endregion
        }
        #endregion
        
    }
    #region プレイヤーと当たったらアニメーション開始
    void OnTriggerEnter2D(Collider2D collision)
    {
        // CollisionFlag blocks repeat hits until the reset, and disabling the collider also stops
        // further trigger calls.
        if (CollisionFlag == false && collision.gameObject.tag == "Child_Player")
        {
            CollisionFlag = true;
            GetComponent<Animator>().SetBool("AnimationStartFlag",true);
            GetComponent<Animator>().SetBool("SleepFlag",true);
            GetComponent<Collider2D>().enabled = false;
            DuplicateFlag = true;
            
        }
    }
    #endregion
}
