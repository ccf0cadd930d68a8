/*
 * Drives one stage from the camera object: it fades in from black, brings one cat back at the
 * current checkpoint, waits for a tap to launch it, and then scrolls the camera. The scroll speed
 * depends on how far ahead the leading cat is, and the same method runs the death fade, the
 * respawn and the goal and clear sequence. All of this lives in Update as a chain of flags.
 * AnimationStartFlag is raised here on a tap, but GameStartFlag and AnimationEndFlag are public
 * and never set to true in this class. The white child sprite serves as the curtain for the
 * fade-in, death and ending, and the field t is shared by the death fade and the ending timer.
 * SizeItem and SpeedChange read DeadFlag, SpeedChange writes flag_speed, and SpeedUpButton writes
 * SpeedMode on this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene1 : MonoBehaviour {

    /// <summary>
    /// Top camera scroll speed in units per second before the speed-step and SpeedMode multipliers;
    /// the low speed is this divided by LOWSPEED_RATIO, 6.8 / 3 ≈ 2.27.
    /// </summary>
    private float SPEED = 6.8f;
    /// <summary>
    /// Divides both the speed and the band: the slow zone begins (2 × orthographicSize) / 3 units
    /// left of the camera centre.
    /// </summary>
    private const float LOWSPEED_RATIO = 3f;
    /// <summary>
    /// Offset past the goal object's x at which the camera stops after a goal; one more unit is
    /// added once LastGoal is set.
    /// </summary>
    private float GoalCameraPosition = 1.2f;
    /// <summary>
    /// Divisor in the fade-in step; since each step is FadeIn_t / 20 and FadeIn_t keeps growing, at
    /// a steady 60 fps the alpha sum n²/2400 reaches 1 after about 49 frames, well under a second.
    /// </summary>
    private float FadeInTime = 20;
    /// <summary>
    /// Seconds, accumulated in tm, that every active cat must stay in MatatabiDeath before the
    /// stage counts as lost.
    /// </summary>
    private float MatatabiCount = 2;
    /// <summary>
    /// Death fade divisor: the curtain alpha is t / 0.6, so it passes 0.93 at about 0.56 s and 1.3
    /// at about 0.78 s.
    /// </summary>
    private float FadeTime = 0.6f;
    /// <summary>
    /// Speed step raised and lowered by SpeedChange and reset to 0 on respawn; it is the exponent
    /// of 1.3 or 1.2 in the scroll speed.
    /// </summary>
    public int flag_speed;
    /// <summary>
    /// Incremented once per finished death fade in DeadAnimation.
    /// </summary>
    public int DethCount;
    /// <summary>
    /// Last non-zero count of active cats, sent to CatsCollect when the stage is cleared.
    /// </summary>
    public int GoalPlayerNumber;

    private float CameraPotisionLow;//カメラの位置。プレイヤーたちの動く幅の下辺
    private float CameraPotisionHigh;//カメラの位置。プレイヤーたちの動く幅の上辺
    private float SpeedIncrementRatio;//最高速度と最低速度の差/カメラ位置上辺-カメラ位置下辺

    private float PlayerX;
    /// <summary>
    /// Replaced only by a larger x while scrolling, so it never falls back during a life; a respawn
    /// sets it to the checkpoint x.
    /// </summary>
    public float FormerPosition;//プレイヤーリストの中で先頭のプレイヤーの位置をここにしまう
    public float FormerPositionY;//プレイヤーリストの中で先頭のプレイヤーのY軸をここにしまう
    private GameObject NowPlayer; //プレイヤーリストの中で先頭のプレイヤーの情報を得たりするため

    /// <summary>
    /// Rebuilt during each scrolling frame and zeroed after use, so it holds only the current
    /// frame's count.
    /// </summary>
    private int ActiveCount = 0;//アクティブになっているプレイヤーの数。4プレイヤーだと思ったらアクティブみんな死んだのでやり直しとか
    GameObject StartPoint;
    GameObject[] Players;
    GameObject[] CheckPoints;
    GameObject[] AirControlToRights;
    GameObject[] AirControlToLefts;
    GameObject[] AirControls;
    GameObject[] LoopBackGrounds;
    GameObject[] CloudControlToLefts;
    GameObject[] NonLoopBackGrounds;
    GameObject Stars;
    public GameObject NowCheckPoint;
    /// <summary>
    /// True until the first frame after fade-in, which hides all cats and spawns the StageStart
    /// prefab.
    /// </summary>
    private bool FirstFlag;
    public bool StartFlag = false;
    public bool DeadFlag = false;
    public bool GoalFlag = false;
    public GameObject Goal;
    public bool FadeInFlag;
    public bool FadeIn;
    /// <summary>
    /// Seconds since the fade-in began; never reset.
    /// </summary>
    private float FadeIn_t;

    int FirstClearFlag;
    public bool GoalAnimationFirstFlag;
    public bool LastGoal =false;
    /// <summary>
    /// Per-frame counts for the goal phase, zeroed again at the end of each goal frame.
    /// </summary>
    int ActiveGoal = 0;
    int LastGoalIn = 0;
    public bool GameStartFlag = false;
    GameObject Pose;
    
    public float ScreenX;
    public float ScreenY;
    public float Aspect;

    /// <summary>
    /// Black with only alpha set, so scaling it and adding or subtracting changes only the
    /// curtain's alpha channel.
    /// </summary>
    public Color alpha;
    public bool CameraBlackOut;
    public bool DeadFirst;
    public bool DeadSEFlag;
    /// <summary>
    /// The "white" child sprite, tinted black, used as the full-screen curtain for the fade-in, the
    /// death fade and the ending fade.
    /// </summary>
    private GameObject DeadIllust;
    public bool DeadCountFlag;
    public int MatatabiDeathPlayerCount;
    GameObject MikeStart;
    public float debug;
    public float debug2;
    public bool StageClearFlag = false;

    public int StartCatType;

    /// <summary>
    /// Aspect is height / width. Below 0.5625 (wider than 16:9) the half-height is fixed at 5.39;
    /// otherwise it is 9.6 × Aspect, so the half-width stays 9.6 units. A 1024×768 screen gives
    /// 0.75 and a size of 7.2; a 1920×1080 screen gives 5.4.
    /// </summary>
    private void Awake () {
        Time.timeScale = 1;
        ScreenX = Screen.width;
        ScreenY = Screen.height;
        Aspect = ScreenY / ScreenX;
        if (Aspect < 0.5625f) {
            camera.orthographicSize = 5.39f;
        } else {
            camera.orthographicSize = 9.6f * Aspect; 
        }
        // Needs an object tagged Omotenashi carrying an OmotenashiManager; the ad is hidden during
        // play.
        GameObject.FindWithTag("Omotenashi").GetComponent<OmotenashiManager>().HideAd();
	}
    
	// Use this for initialization
	void Start () {

        // Resets every phase flag, caches the tagged stage objects and starts with the curtain
        // fully opaque so Update can fade it in.
        CameraBlackOut = false;
        DeadIllust = transform.FindChild("white").gameObject;
        DeadFirst = true;
        DeadSEFlag = true;
        DeadCountFlag = true;
        alpha = new Color(0f, 0f, 0f, 1f);
        DeadIllust.renderer.material.color = new Color(0f, 0f, 0f, 1f);
        MikeStart = transform.FindChild("MikeStart").gameObject;


        flag_speed = 0;
        GoalFlag = false;
        GoalAnimationFirstFlag = true;
        LastGoal= false;
        ActiveGoal = 0;
        LastGoalIn = 0;
        StageClearFlag = false;

        // Only a cat whose TypeOfCat matches this value is brought back at a checkpoint.
        StartCatType = GetComponent<MISSION>().CatsType;

        FirstFlag = true;
        StartFlag = false;

        Goal = GameObject.FindWithTag("CameraGoal");

        Players = GameObject.FindGameObjectsWithTag("Player");
        StartPoint = GameObject.FindWithTag("StartPoint");
        // The start point serves as the first checkpoint, so deaths before any checkpoint respawn
        // here.
        NowCheckPoint = StartPoint;
        CheckPoints = GameObject.FindGameObjectsWithTag("CheckPoint");
        AirControlToRights = GameObject.FindGameObjectsWithTag("AirControlToRight");
        AirControls = GameObject.FindGameObjectsWithTag("AirControl");
        LoopBackGrounds = GameObject.FindGameObjectsWithTag("LoopBackGround");
        CloudControlToLefts = GameObject.FindGameObjectsWithTag("CloudControlToLeft");
        NonLoopBackGrounds = GameObject.FindGameObjectsWithTag("NonLoopBackGround");
        AirControlToLefts = GameObject.FindGameObjectsWithTag("AirControlToLeft");
        Pose = transform.FindChild("Pose").gameObject;
        // The pause control and stars stay hidden until live play begins.
        Pose.SetActive(false);
        Stars = transform.FindChild("Stars").gameObject;
        Stars.SetActive(false);
        //カメラの初期位置をスタート地点に合わせる
        transform.position = new Vector3(StartPoint.transform.position.x + 7f, 0f, -10f);
        GameStartFlag = false;
        FadeInFlag = true;
        FadeIn = true;

        TutorialFlag = false;
        // 1.05 is the first of the three modes SpeedUpButton cycles through (1.05, 1.5, 2), and
        // that button's Start compares against these exact values.
        SpeedMode =1.05f;
        Application.targetFrameRate = 60;
        AnimationStartFlag = false;
        AnimationEndFlag = false;
        // Needs an object tagged GameService carrying a GooglePlay component; clear results are
        // reported through it.
        googleplay = GameObject.FindWithTag("GameService").GetComponent<GooglePlay>();
        TapCount = 0;

        TimeStopFlag = false;
    }

    /// <summary>
    /// Mask with only bit 19 set, so the tap raycast only hits the pause control's layer.
    /// </summary>
    int layerPose = 1 << 19;//poseのレイヤー
    // Update is called once per frame
    void Update ()
    {
        // Each frame the curtain's alpha drops by FadeIn_t / FadeInTime and is clamped at 0; the
        // exact compare with 0 below works because of that clamp.
        if (FadeInFlag) {
            FadeIn_t += Time.deltaTime;
            if (DeadIllust.renderer.material.color.a != 0) {
                DeadIllust.renderer.material.color -= alpha * FadeIn_t / FadeInTime;
                if (DeadIllust.renderer.material.color.a < 0f) {
                    DeadIllust.renderer.material.color = new Color(0f, 0f, 0f, 0f);
                }
            }
            // Gameplay logic below starts once alpha reaches 0.93, about 13 frames into the fade
            // at 60 fps, while the fade keeps running.
            if (DeadIllust.renderer.material.color.a <= 0.93f) {
                FadeIn = false;
            }
            if (DeadIllust.renderer.material.color.a == 0) {
                FadeInFlag = false;
            }
        }
        if (FadeIn == false) {
            //最初だけすべてのプレイヤーを不活性にする。そうするとプレイヤーの出現地点がズレないようにできる
            if (FirstFlag == true) {
                foreach (GameObject p in Players) {
                    p.gameObject.SetActive(false);
                }
                Object.Instantiate(Resources.Load("Prefabs/StageStart"));
                Stars.SetActive(false);
                FirstFlag = false;
                // DeadFlag is raised so the respawn block places the first cat once the game
                // starts; DeadCountFlag is already true from Start.
                DeadFlag = true;
            }
            // The pause control and stars are shown only during live play: started, no tutorial
            // and no goal reached.
            if (TutorialFlag == true || GameStartFlag == false || GoalFlag == true) {
                Pose.SetActive(false);
                Stars.SetActive(false);
            } else {
                Pose.SetActive(true);
                Stars.SetActive(true);
            }
            if (GameStartFlag == true && TutorialFlag == false) {
                //死んだのならプレイヤーを不活性にする
                if (DeadFlag == true && DeadCountFlag == true) {
                    // Runs once per death: DeadCountFlag is set back to true only by DeadAnimation
                    // after the fade completes, and it is cleared at the end of this block.
                    Resources.UnloadUnusedAssets();
                    foreach (GameObject p in Players) {
                        //不活性なプレイヤーなら生き返らせて世界のチェックポイントの位置に行ってもらう
                        if (p.activeSelf == false && p.GetComponent<Player_A>().TypeOfCat == StartCatType) {
                            p.gameObject.SetActive(true);
                            p.transform.position = new Vector3(NowCheckPoint.transform.position.x, NowCheckPoint.transform.position.y, 0f);
                            FormerPosition = p.transform.position.x;
                            FormerPositionY = p.transform.position.y;
                            NowPlayer = p;

                            //カメラの位置をスタート地点に合わせる
                            transform.position = new Vector3(p.transform.position.x + 7f, 0, -10);

                            // Upright, unit scale, no velocity and kinematic, so the cat waits in
                            // place until launch; mass 0.8 replaces any mass SizeItem added or
                            // removed.
                            p.transform.rotation = Quaternion.Euler(0, 0, 0);
                            p.transform.localScale = new Vector3(1,1,1);
                            p.rigidbody2D.velocity = new Vector3(0, 0, 0);
                            p.rigidbody2D.isKinematic = true;
                            p.rigidbody2D.mass = 0.8f;
                            p.GetComponent<Player_A>().enabled_Player = true;
                            p.GetComponent<Player_A>().enableUpdate = false;
                            p.GetComponent<Player_A>().flag_size = 0;
                            p.GetComponent<Player_A>().flag_speed = 0;
                            p.GetComponent<Player_A>().OffscreenStart = false;
                            p.GetComponent<Player_A>().MatatabiDeathFirst = true;
                            p.GetComponent<Player_A>().RollingSizeRatio = 0;
                            p.GetComponent<Animator>().enabled = true;
                            p.transform.FindChild("Matatabi").gameObject.SetActive(false);
                            // Body and wing renderers stay hidden until the launch step turns them
                            // on.
                            p.transform.FindChild("Body@Fly").renderer.enabled = false;
                            p.transform.FindChild("Body@Ground").renderer.enabled = false;
                            p.transform.FindChild("BWing1").renderer.enabled = false;
                            p.transform.FindChild("BWingG").renderer.enabled = false;
                            p.transform.FindChild("Wing1").renderer.enabled = false;
                            p.transform.FindChild("Wing1G").renderer.enabled = false;


                            // MikeStart marks the launch point used when the cat is pushed off.
                            MikeStart.transform.position = p.transform.position;
                            //生き返る際には親プレイヤー用レイヤーに所属することで、子プレイヤー用レイヤーとの衝突を腐してみる
                            p.gameObject.layer = LayerMask.NameToLayer("Parents_Player");

                            // StartFlag false keeps the camera still and waits for a tap.
                            StartFlag = false;
                            Pose.SetActive(true);
                            break;
                        }
                    }

                    //カメラの初期化
                    flag_speed = 0;
                    CameraBlackOut = false;
                    // The curtain is cleared and hidden at once rather than faded back.
                    DeadIllust.renderer.material.color = new Color(0f, 0f, 0f, 0f);
                    DeadIllust.renderer.enabled = false;
                    DeadFirst = true;
                    DeadSEFlag = true;
                    DeadCountFlag = false;
                    DeadFlag = false;
                    // tm is cleared so the matatabi timer starts from zero for the new life.
                    tm = 0;
                    MatatabiDeathPlayerCount = 0;
                }

                //チェックポイントにプレイヤーが到達していたならオブジェクトに至っているとかの情報を更新しとく
                foreach (GameObject c in CheckPoints) {
                    // Takes at most one newly reached checkpoint per frame, since the loop breaks.
                    // The old checkpoint's flag is cleared so it is not picked again. Every
                    // background, cloud and air object then stores its current position in
                    // CheckPositionX/Y at the moment of the switch.
                    if (c != NowCheckPoint && c.GetComponent<CheckPoint>().CheckPointFlag == true) {
                        NowCheckPoint.GetComponent<CheckPoint>().CheckPointFlag = false;
                        NowCheckPoint = c;

                        foreach (GameObject A in AirControlToRights) {
                            A.GetComponent<AirControlToRight>().CheckPositionX = A.transform.position.x;
                            A.GetComponent<AirControlToRight>().CheckPositionY = A.transform.position.y;
                        }
                        foreach (GameObject A in AirControls) {
                            A.GetComponent<AirControl>().CheckPositionX = A.transform.position.x;
                            A.GetComponent<AirControl>().CheckPositionY = A.transform.position.y;
                        }
                        foreach (GameObject L in LoopBackGrounds) {
                            L.GetComponent<LoopBackGround>().CheckPositionX = L.transform.position.x;
                            L.GetComponent<LoopBackGround>().CheckPositionY = L.transform.position.y;
                        }
                        foreach (GameObject C in CloudControlToLefts) {
                            C.GetComponent<CloudControlToLeft>().CheckPositionX = C.transform.position.x;
                            C.GetComponent<CloudControlToLeft>().CheckPositionY = C.transform.position.y;
                        }
                        foreach (GameObject N in NonLoopBackGrounds) {
                            N.GetComponent<NonLoopBackGround>().CheckPositionX = N.transform.position.x;
                            N.GetComponent<NonLoopBackGround>().CheckPositionY = N.transform.position.y;
                        }
                        foreach (GameObject A in AirControlToLefts) {
                            A.GetComponent<AirControlToLeft>().CheckPositionX = A.transform.position.x;
                            A.GetComponent<AirControlToLeft>().CheckPositionY = A.transform.position.y;
                        }
                        break;
                    }
                }
                //ゲームスタート合図
                if (AnimationEndFlag) {
                    StartFlag = true;
                    // Launches only the first active cat in Players. It is placed 0.2 units right
                    // of and 0.3 above MikeStart, with z becoming 0, and pushed by 126 × SpeedMode
                    // to the right and 30 × SpeedMode upward, for example 132.3 and 31.5 at
                    // SpeedMode 1.05.
                    foreach (GameObject p in Players) {
                        //不活性でないプレイヤーの挙動を有効化して、ゲームスタートさせる
                        if (p.activeSelf) {
                            p.rigidbody2D.isKinematic = false;
                            p.transform.position = new Vector3(MikeStart.transform.position.x + 1.2f-1f, MikeStart.transform.position.y + 0.3f);
                            p.transform.FindChild("Body@Fly").renderer.enabled = true;
                            p.transform.FindChild("Body@Ground").renderer.enabled = true;
                            p.transform.FindChild("BWing1").renderer.enabled = true;
                            p.transform.FindChild("BWingG").renderer.enabled = true;
                            p.transform.FindChild("Wing1").renderer.enabled = true;
                            p.transform.FindChild("Wing1G").renderer.enabled = true;
                            p.GetComponent<Player_A>().enableUpdate = true;
                            p.rigidbody2D.AddForce(Vector2.right * 70f*1.8f * SpeedMode);
                            p.rigidbody2D.AddForce(Vector2.up * 30f * SpeedMode);
                            break;
                        }
                        // Reached only for inactive cats listed before the active one, because the
                        // loop breaks on the first active cat.
                        p.transform.localScale = new Vector3(1, 1, 1);

                    }
                    MikeStart.SetActive(false);
                    AnimationStartFlag = false;
                    AnimationEndFlag = false;
                    // DeadFlag is cleared so the death animation cannot run during the new life.
                    DeadFlag = false;
                }
                //ゲームスタートしてなかったら動かさないことにする
                if (StartFlag == false) {
                    rigidbody.velocity = new Vector3(0f, 0f, 0f);
                    if (Input.GetMouseButton(0)) {
                        tapPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                        // A zero-length raycast from the tap point checks whether the tap landed
                        // on the pause control; taps there, or while time is stopped, do not start
                        // the launch animation.
                        if (!Physics2D.Raycast(tapPoint, -Vector2.up,0f, layerPose) && Time.timeScale != 0){
                            AnimationStartFlag = true;
                        }
                    }
                } else {//ゲームスタートしているなら動かす
                    if (GoalFlag == false) {
                        //全てのプレイヤーを調べて一番右にいるプレイヤーの情報と生きてるか死んでるかを調べている
                        foreach (GameObject p in Players) {
                            if (p.activeSelf) {
                                PlayerX = p.transform.position.x;
                                if (FormerPosition < PlayerX) {
                                    FormerPosition = PlayerX;
                                    FormerPositionY = p.transform.position.y;
                                    NowPlayer = p;
                                }
                                //プレイヤーがカメラから見えなくなったら生存していないことにする。実際には不活性にしてるのでそこ調べてもわからないけど一応
                                if (PlayerX <= (transform.position.x - 18)) {
                                    p.SetActive(false);
                                }
                                ActiveCount++;
                                if (p.GetComponent<Player_A>().MatatabiDeath) {
                                    MatatabiDeathPlayerCount++;
                                }
                            }
                        }
                        // When every active cat is in MatatabiDeath, tm runs, and after
                        // MatatabiCount (2) seconds the stage is lost; the equality also holds
                        // when no cat is active (0 == 0).
                        if (ActiveCount == MatatabiDeathPlayerCount) {
                            tm += Time.deltaTime;
                            if (tm >= MatatabiCount) {
                                Pose.SetActive(false);
                                DeadFlag = true;
                                DeadIllust.renderer.enabled = true;
                            }
                        }
                        //アクティブなプレイヤーが0以上ならゴールフラグもとる
                        if (ActiveCount > 0) {
                            // The count is copied before the counters are zeroed, so
                            // GoalPlayerNumber keeps the latest number of cats for the clear
                            // report.
                            GoalPlayerNumber = ActiveCount;
                            ActiveCount = 0;
                            MatatabiDeathPlayerCount = 0;
                            
                            //アクティブなプレイヤーがたくさんいてまだ先に行けるのならゲーム進行させとく
                        } else {
                            //死んだらの場合は死亡フラグを立てとく

                            if (DeadSEFlag) {
                                DeadSEFlag = false;
                                AudioManager.Instance.PlaySE("ScrollDead");
                            }
                            Pose.SetActive(false);
                            DeadFlag = true;
                            DeadIllust.renderer.enabled = true;
                        }

                        //カメラの移動位置調べてスクロールさせる
                        CameraPotisionLow = transform.position.x - (camera.orthographicSize * 2f) / LOWSPEED_RATIO;
                        CameraPotisionHigh = transform.position.x;

                        //スピードが最低になる場所よりプレイヤーが手前にいるならスピードを後退させて最低に
                        if (FormerPosition < CameraPotisionLow) {
                            // Behind the band the camera moves at 6.8 / 3 ≈ 2.27 × 1.3^flag_speed
                            // × SpeedMode, about 2.38 at step 0 and mode 1.05.
                            rigidbody.velocity = Vector3.right * (SPEED/LOWSPEED_RATIO)* Mathf.Pow(1.3f, flag_speed) * SpeedMode;
                        }
                        //プレイヤーがスピード変化が始まる場所からスピードが最高になる場所までに居るなら、
                        //最低速度にSpeedIncrementRatioをたしてスピードを上げる
                        else if (FormerPosition < CameraPotisionHigh) {
                            // SpeedIncrementRatio is (6.8 − 2.27) / band width, about 1.26 for a
                            // width of 3.6, and it is added once. The speed is then about (2.27 +
                            // 1.26) × 1.2^flag_speed × SpeedMode ≈ 3.70 at step 0 and mode 1.05,
                            // wherever the cat is inside the band.
                            SpeedIncrementRatio = (SPEED - SPEED / LOWSPEED_RATIO) / (CameraPotisionHigh - CameraPotisionLow);
                            rigidbody.velocity = Vector3.right * ((SPEED / LOWSPEED_RATIO) + SpeedIncrementRatio) * Mathf.Pow(1.2f, flag_speed) * SpeedMode;
                        } else {
                            //ドッキング・漂流
                            rigidbody.velocity = Vector3.right * (NowPlayer.rigidbody2D.velocity.x + 0.01f);
                            transform.position = new Vector3(FormerPosition, transform.position.y, -10);
                        }
                        if (Input.GetMouseButtonDown(0)) {
                            // Taps during scrolling, later sent to TapNumber on clear.
                            TapCount ++;
                        }
                      }
                    //ゴールした時のカメラ移動
                    if (GoalFlag) {
                        // Each frame the camera loses 0.2 of speed, with a floor of 1, and stops
                        // once past the goal x plus 1.2, or one unit further after a last goal.
                        // While it is past that point, each frame's floor of 1 is set back to 0,
                        // so the camera stays put.
                        if (LastGoal == false) {
                            rigidbody.velocity = new Vector3(rigidbody.velocity.x - 0.2f, 0f, 0f);
                            if(rigidbody.velocity.x <= 1f) {
                                rigidbody.velocity = new Vector3(1f, 0f, 0f);
                            }
                            if (transform.position.x >= Goal.transform.position.x + GoalCameraPosition) {
                                rigidbody.velocity = new Vector3(0f, 0f, 0f);
                            }
                        }
                        else {
                            rigidbody.velocity = new Vector3(rigidbody.velocity.x - 0.2f, 0f, 0f);
                            if (rigidbody.velocity.x <= 1f) {
                                rigidbody.velocity = new Vector3(1f, 0f, 0f);
                            }
                            if (transform.position.x >= Goal.transform.position.x + GoalCameraPosition + 1) {
                                rigidbody.velocity = new Vector3(0f, 0f, 0f);
                            }
                        }
                        //ゴールしたプレイヤーがカメラ内でゴールアニメーションしたらポーズを消す
                        foreach (GameObject p in Players) {
                            // Hides the pause control once the camera has stopped and an ordinary
                            // cat (GoalType 0, no LastGoalFlag) plays its goal animation.
                            if (p.activeSelf &&
                                p.GetComponent<Player_A>().GoalType == 0 &&
                                p.GetComponent<Player_A>().LastGoalFlag == false
                               ) {
                                if (rigidbody.velocity.x == 0 &&
                                    GoalAnimationFirstFlag == true &&
                                    p.GetComponent<Player_A>().GoalAnimation == true
                                   ) {
                                    GoalAnimationFirstFlag = false;
                                    Pose.SetActive(false);
                                }
                            }
                            //アクティブなプレイヤーたちと最後の郵便物GETしたプレイヤーだったらのカウントをとる
                            if (p.activeSelf) {
                                ActiveGoal++;
                            }
                            // LastGoalIn counts cats with LastGoalFlag even when they are
                            // inactive, and one such cat sets LastGoal, which nothing here clears
                            // again.
                            if (p.GetComponent<Player_A>().LastGoalFlag) {
                                LastGoalIn++;
                                LastGoal = true;
                            }
                        }
                        //activeなプレイヤーのカウントと、最終郵便物のプレイヤーのカウントとを見比べて、同じならポーズを切る
                        if (ActiveGoal == LastGoalIn && GoalAnimationFirstFlag == true) {
                            GoalAnimationFirstFlag = false;
                            Pose.SetActive(false);
                        }
                        
                        //ゴールカウントをリセットしとく
                        ActiveGoal = 0;
                        LastGoalIn = 0;
                        
                        //最後の郵便物をゲットしていてかつゴールアニメーションも終わったのだったら
                        if (LastGoal == true && GoalAnimationFirstFlag == false) {
                            // On the first play (StagePlayCount 1) the camera creeps at speed 1
                            // while the curtain darkens as t / 9. Between 10.8 and 200 seconds
                            // StageClearFlag is raised and the camera stops.
                            t += Time.deltaTime;
                            if (GetComponent<MISSION>().StagePlayCount == 1) {
                                rigidbody.velocity = new Vector3(1f, 0f, 0f);
                                DeadIllust.renderer.enabled = true;
                                if (DeadIllust.renderer.material.color.a <= 1f) {
                                    DeadIllust.renderer.material.color = alpha * t / 9f;
                                }
                            }
                            //数秒待ってる間にお魚系のついたプレイヤーたちはゆっくり動いてほしい
                            if (t > 10.8f && t < 200f) {
                                if (GetComponent<MISSION>().StagePlayCount == 1) {
                                    StageClearFlag = true;
                                    rigidbody.velocity = new Vector3(0f, 0f, 0f);
                                }
                            }
                        }
                     
                        // Reports the stage clear, the mission result only when all three mission
                        // flags are 1, the cat count and the tap count, then creates the goal
                        // screen; clearing StageClearFlag makes this run once.
                        if (StageClearFlag && !LastGoal) {
                            StageClearFlag = false;
                            googleplay.StageClear(GetComponent<MISSION>().StageNumber);
                            if (GetComponent<MISSION>().Mission1Flag == 1 &&
                            GetComponent<MISSION>().Mission2Flag == 1 &&
                            GetComponent<MISSION>().Mission3Flag == 1) {
                                googleplay.StageMission(GetComponent<MISSION>().StageNumber);
                            }
                            googleplay.CatsCollect(GoalPlayerNumber);
                            googleplay.TapNumber(TapCount);

                            Object.Instantiate(Resources.Load("Prefabs/GoalScreen"));
                            Stars.SetActive(false);
                        }
                        // With LastGoal, the first play sets t to 201 so the 10.8–200 window
                        // cannot raise StageClearFlag again, saves, and loads the Ending scene.
                        // Later plays stop the camera, show the goal screen and start a popup 2.3
                        // seconds later.
                        if (StageClearFlag && LastGoal) {
                            googleplay.StageClear(GetComponent<MISSION>().StageNumber);
                            if (GetComponent<MISSION>().Mission1Flag == 1 &&
                            GetComponent<MISSION>().Mission2Flag == 1 &&
                            GetComponent<MISSION>().Mission3Flag == 1) {
                                googleplay.StageMission(GetComponent<MISSION>().StageNumber);
                            }
                            googleplay.CatsCollect(GoalPlayerNumber);
                            googleplay.TapNumber(TapCount);

                            if (GetComponent<MISSION>().StagePlayCount == 1) {
                                t = 201f;
                                SaveDataManager.Save();
                                Application.LoadLevel("Ending");
                            } else {
                                rigidbody.velocity = new Vector3(0f, 0f, 0f);
                                StageClearFlag = false;
                                Object.Instantiate(Resources.Load("Prefabs/GoalScreen"));
                                StartCoroutine("GoShowPopUp");
                                Stars.SetActive(false);
                            }
                        } 
                    }
                }
                    
                // Runs every frame while DeadFlag is set, until the respawn block clears it.
                if(DeadFlag == true)
                    DeadAnimation();
            }
        }
        // Remembers when timeScale hits 0, and on the first frame after time resumes unloads
        // unused assets once.
        if (TimeStopFlag == false) { 
            if (Time.timeScale == 0f) {
                TimeStopFlag = true;
            }
        }
        else if (Time.timeScale != 0) {
            TimeStopFlag = false;
            Resources.UnloadUnusedAssets();
        }
    }
    /// <summary>
    /// Started by name from the clear sequence; waits 2.3 seconds, then asks OmotenashiManager for
    /// popup 1.
    /// </summary>
    IEnumerator GoShowPopUp() {
        yield return new WaitForSeconds(2.3f);
        OmotenashiManager.instance.ShowPopUp(1);
        yield break;
    }
    /// <summary>
    /// Fades the curtain in as t / FadeTime. Near full black (alpha ≥ 0.93, about 0.56 s) it shows
    /// MikeStart and moves the camera to 7 units right of the checkpoint behind the curtain. Once
    /// alpha passes 1.3 (about 0.78 s) it resets t, switches off every cat and sets DeadCountFlag,
    /// so the next Update's respawn block revives one cat.
    /// </summary>
    void DeadAnimation() {
        t += Time.deltaTime;
        if (DeadIllust.renderer.material.color.a >= 0.93f) {
            MikeStart.SetActive(true);
            CameraBlackOut = true;
            transform.position = new Vector3(NowCheckPoint.transform.position.x + 7f, 0f, -10f);
        }
        if (DeadIllust.renderer.material.color.a <= 1.3f) {
            DeadIllust.renderer.material.color = alpha * t / FadeTime;
        } else {
            t = 0;
            //プレイヤーの状態を不活性にする
            foreach (GameObject p in Players) {
                p.SetActive(false);
            }

            DethCount++;
            DeadCountFlag = true;
        }
    }



    /// <summary>
    /// Shared timer for the death fade and the ending sequence.
    /// </summary>
    float t = 0; 
    /// <summary>
    /// Seconds all active cats have spent in MatatabiDeath, compared with MatatabiCount.
    /// </summary>
    public float tm = 0;
    Vector3 tapPoint;
    public bool TutorialFlag = false;

    /// <summary>
    /// Multiplies the scroll speed and the launch forces; set to 1.05 in Start and changed by
    /// SpeedUpButton.
    /// </summary>
    public float SpeedMode;


    public bool TimeStopFlag;

    /// <summary>
    /// AnimationStartFlag is raised by a tap before launch; when AnimationEndFlag is true, Update
    /// launches the cat and clears both.
    /// </summary>
    public bool AnimationStartFlag = false;
    public bool AnimationEndFlag = false;

    GooglePlay googleplay;
    public int TapCount;
}
