/*
 * Drives one cat character in a 2D scene that switches between a flying body and a rolling body.
 * Each frame, Update reads contact flags from the active child's PlayerCollision and casts short
 * rays to pick State, then swaps the Fly and Ground children to match. Update also handles taps,
 * removal after the cat leaves the screen, and vertical speed caps. FixedUpdate applies the
 * hold-to-rise and forward forces, then calls Converge to pull the body toward the position Scene1
 * reports. GoalFrag hands control to Goal, MatatabiDeath hands it to DeathJudge, and Init resets
 * the character from OnEnable and OnDisable. Start sets enableUpdate false and this class never
 * sets it true, so Update and FixedUpdate stay idle until it is set elsewhere.
 */
using UnityEngine;

public class Player_A : MonoBehaviour
{
	const float Jump_Speed = 10f;
	const float Size_Ratio = 0.33f;
	const float PI = 3.141592f;
	const int ANIMEFRAME = 3;
	const int WANIMEFRAME = 5;
	/// <summary>
	/// Seconds over which Goal case 0 moves the body to its end point; the LastGoalFlag branch adds
	/// 0.15 s per TypeOfCat.
	/// </summary>
	float GoalTime = 0.5f;
	const float GoalSpeedRatio = 5f;
	/// <summary>
	/// Seconds the body must stay past the offscreen threshold in Update before the object is
	/// deactivated.
	/// </summary>
	float DeadTime = 0.2f;
	/// <summary>
	/// Gain on Converge's vertical correction force.
	/// </summary>
	float ReviseRatio = 0.4f;
	int layerMask = (1 << 13);
	int layerPose = (1 << 19);
	/// <summary>
	/// layerGim's single bit is also in layerCol, so a layer-18 object answers both the gimmick ray
	/// and the general contact rays.
	/// </summary>
	int layerCol = (1 << 18) | (1 << 14) | (1 << 10) | (1 << 9);
	int layerGim = (1 << 18);
	/// <summary>
	/// Both ray lengths grow by RollingSizeRatio in Update's raycasts.
	/// </summary>
	float lengthOfRay = 0.5f;
	float lengthOfRayGround = 0.5f;
	/// <summary>
	/// Both caps are multiplied by SpeedMode where they are used, so the default 1.05 gives 7.35
	/// upward and -8.4 downward.
	/// </summary>
	float MAXSPEED_Y = 7f;
	float MAXSPEED_DOWN = -8f;
	float ADDFORCE_X = 3f;
	int size = 1;
	/// <summary>
	/// A rolling State falls back to flying once count_change reaches this many seconds without a
	/// contact resetting it.
	/// </summary>
	float CHANGETIME = 0.2f;

	public int TypeOfCat;
	public int flag_speed;
	public int flag_size;
	public bool enabled_Player = true;
	public int flag_a = 1;
	/// <summary>
	/// 1 means the fly body is active. 2 and 3 both switch to the rolling body; they differ only in
	/// rotateFlag, which sets the torque sign in MakeRotate.
	/// </summary>
	public int State = 1;

	bool isStart;
	bool voice;
	float t;
	Vector3 tapPoint;
	public bool isInitFinished;
	bool is_ground;
	bool is_top;
	bool is_gimmick;
	bool is_change;


	public float RollingSizeRatio;
	/// <summary>
	/// FixedUpdate turns vertical speed into a tilt with these. At velocity.y = 7 the tilt is
	/// 7*0.16/7*180 = 28.8 degrees; at -7 it is 360-28.8 = 331.2.
	/// </summary>
	float MAXUPDEGREE = 0.16f;
	float MAXDOWNDEGREE = -0.16f;
	GameObject Camera_obj;
	public GameObject NowPlayer;
	GameObject NowWing;
	GameObject NowBWing;
	bool rotateFlag;

	public float MAXSPEED_X;
	public bool enableUpdate;
	
	float VelocityY;
	float Radian;
	float degrees;
	public float debug;
	float Surprise_Temp;
	/// <summary>
	/// Seconds since the last contact. It is zeroed by every collision flag or ray hit and grows by
	/// deltaTime in Update.
	/// </summary>
	public float count_change;
	int WCount;


	GameObject FlyChild;
	GameObject GrindChild;
	GameObject GroundChild;
	GameObject SurpriseChild;
	GameObject GroundMiddleChild;
	GameObject Wing1;
	GameObject WingG;
	GameObject BWing1;
	GameObject BWingG;
	GameObject Matatabi;
	GameObject goal;			//追加内容1
	float t1 = 0f;			//追加内容2
	public bool GoalFrag=false;
	float GoalTemp;
	bool GoalPositionFlag = false;
	/// <summary>
	/// Gates FixedUpdate's forces. Each Goal case clears it on its first frame after capturing its
	/// start values, and Init sets it back to true.
	/// </summary>
	bool FirstGoalFrag = true;
	public int GoalType = 0;

	float GoalTempX;
	float GoalTempY;
	float GoalSpeedX;
	float GoalSpeedY;
	public float GoalPositionX;
	float GoalPositionY;
	public bool GoalAnimation;
	public bool LastGoalFlag = false;
	public float SpeedMode = 1.05f;
	GameObject AniChild;
	public bool MatatabiDeath = false;
	public bool MatatabiDeathFirst = true;

	Scene1 scene1;
	float ReviseTempX;
	float ReviseTempY;

	/// <summary>
	/// Set by OnBecameInvisible, together with the camera-to-body distance at that moment. Update
	/// then times how long the body stays beyond that distance.
	/// </summary>
	public bool OffscreenStart;
	public float OffscreenPositionX;
	public bool colFlag;
	//画面外に出る時の時間を管理する
	//------------------------------------
	
	void Start ()
	{
		// Physics settings are applied here once. Init does not repeat them.
		GoalAnimation = false;
		rigidbody2D.mass = 0.8f;// ねこの重さをきめる(元0.8f)
		rigidbody2D.drag = 0.01f;//移動抵抗力 元0.01f
		rigidbody2D.angularDrag = 0.8f;//回転抵抗力 元0.8f
		rigidbody2D.gravityScale = 2.5f;// 元は2.5f

		MatatabiDeathFirst = true;
		GoalPositionFlag = false;
		FirstGoalFrag = true;
		GoalFrag = false;
		GoalType = 0;
		LastGoalFlag = false;

		MatatabiDeath = false;
		rigidbody2D.isKinematic = false;

		// The camera tagged MainCamera must carry Scene1, because Converge and wingSE read
		// FormerPosition and FormerPositionY from it.
		Camera_obj = GameObject.FindWithTag ("MainCamera");
		scene1 = Camera_obj.GetComponent<Scene1> ();

		// Children are found by exact name. A missing child makes FindChild return null and the
		// .gameObject access throw, so renaming a child breaks Start.
		FlyChild = transform.FindChild ("Body@Fly").gameObject;//transformから自分の名前が検索
		GroundChild = transform.FindChild ("Body@Ground").gameObject; 
		SurpriseChild = transform.FindChild ("Body@Surprise").gameObject; 
		Matatabi = transform.FindChild ("Matatabi").gameObject; 
		goal = transform.FindChild ("goalanimation").gameObject;//追加内容3

		FlyChild.gameObject.SetActive (true);
		GroundChild.gameObject.SetActive (false);
		SurpriseChild.gameObject.SetActive (false);

		Wing1 = transform.FindChild ("Wing1").gameObject; 	//飛行中の通常のねこの羽
		BWing1 = transform.FindChild ("BWing1").gameObject; //飛行中のブルーのねこの羽

		WingG = transform.FindChild ("Wing1G").gameObject; 	//物に当たった時のねこの羽
		BWingG = transform.FindChild ("BWingG").gameObject;

		Wing1.gameObject.SetActive (true);
		BWing1.gameObject.SetActive (true);
		WingG.gameObject.SetActive (false);
		BWingG.gameObject.SetActive (false);
		//初期化

		goal.gameObject.SetActive(false);		//追加内容4

		MAXSPEED_X = 3.5f;
		NowPlayer = FlyChild;
		NowWing = Wing1;
		NowBWing = BWing1;
		rigidbody2D.fixedAngle = true;//回転しない
		enableUpdate = false;
		Resources.UnloadUnusedAssets();
		// Sprite paths are built from the GameObject's name, so each cat prefab needs a matching
		// folder under Resources/GraphicsOfCats. Init reloads the same paths.
		FlyChild.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/" + this.name + "/default");
		Wing1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/Wings/1");
		BWing1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/BWings/1");
		GroundChild.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/" + this.name + "/roll");
		SpeedMode = 1.05f;
		RollingSizeRatio = 0f;
		// Set last because OnEnable runs before Start on the first enable. The isStart check there
		// keeps Init from touching children that Start has not yet found.
		isStart = true;
		t1 = 0; 
	}
	
	void Update ()
	{
		if(enableUpdate)
		{
			// Once Goal has placed the body at its end point, all flight, collision and input
			// handling stops. Only the GoalFrag check further down remains.
			if (!GoalPositionFlag) 
			{
				if (!GoalFrag) 
				{
					debug ++;
					is_top = false;
					is_ground = false;
					is_gimmick = false;

					// Flags come from whichever child NowPlayer is. Priority is top, then ground,
					// then gimmick; gimmick_up picks between rolling states 2 and 3.
					is_top = NowPlayer.GetComponent<PlayerCollision> ().top;
					is_ground = NowPlayer.GetComponent<PlayerCollision> ().ground;
					is_gimmick = NowPlayer.GetComponent<PlayerCollision> ().gimmick;

					if (is_top) 
					{
						State = 2;
						count_change = 0;
					} else if (is_ground) 
					{
						State = 3;
						count_change = 0;
					} else if (is_gimmick) 
					{
						if (NowPlayer.GetComponent<PlayerCollision> ().gimmick_up) 
						{
							State = 2;
							count_change = 0;
						} else 
						{
							State = 3;
							count_change = 0;
						}
					}

	
					// Only the first ray that hits is acted on. Rays straight up and straight
					// sideways only reset the timer, while the downward, diagonal and gimmick rays
					// also force State 3. With RollingSizeRatio 0, the downward ray reaches 0.5
					// and the forward-down diagonal reaches 1.0.
					if (Physics2D.Raycast (transform.position, Vector2.up, lengthOfRay + RollingSizeRatio, layerCol))//垂直上向きに出して上限にあたったらcount_changeを0にする
					{
						count_change = 0f;
					} else if (Physics2D.Raycast (transform.position, -Vector2.up, lengthOfRayGround + RollingSizeRatio , layerCol))//垂直下向きに出して床とか物にあたったらflyからroolingに変形
					{
						State = 3;
						count_change = 0f;
					} else if (Physics2D.Raycast (transform.position, Vector2.right - Vector2.up, lengthOfRayGround + RollingSizeRatio, layerCol)) 
					{
						State = 3;
						count_change = 0f;
					} else if (Physics2D.Raycast (transform.position, Vector2.right * 0.8f - Vector2.up, lengthOfRayGround + 0.5f+ RollingSizeRatio, layerCol)) 
					{
						State = 3;
						count_change = 0f;
					} else if (Physics2D.Raycast (transform.position, Vector2.right, lengthOfRay + 0.3f + RollingSizeRatio, layerGim)) 
					{
						State = 3;
						count_change = 0f;
					}//垂直下向きに出して床とか物にあたったらflyからroolingに変形（左下も）
					else if (Physics2D.Raycast (transform.position, -Vector2.right *0.6f - Vector2.up, lengthOfRayGround + 0.5f + RollingSizeRatio, layerCol)) 
					{
						State = 3;
						count_change = 0f;
					}
					//垂直左右向きに出して物にあたったらcount_changeを0にする
					else if (Physics2D.Raycast (transform.position, Vector2.right, lengthOfRay + RollingSizeRatio, layerCol))
					{
						count_change = 0f;
					} else if (Physics2D.Raycast (transform.position, -Vector2.right, lengthOfRay + RollingSizeRatio, layerCol))
					{
						count_change = 0f;
					}
				}
				// Checked every frame while the death flag is set, so the body stays kinematic and
				// DeathJudge runs repeatedly. Its one-time part is guarded separately.
				if (MatatabiDeath) 
				{//マタタビに当たった時のふるまい
					rigidbody2D.isKinematic = true;
					State = 1;
					DeathJudge ();
				} else 
				{
					// The check comes before the increment and after the ray resets. Continuous
					// contact keeps count_change at 0, and about 0.2 s after contact ends the cat
					// returns to flying.
					if (count_change >= CHANGETIME && State != 1) 
					{//CHANGETIME秒たったら飛行状態に戻る
						GetComponent<Animator> ().SetBool ("Change", true);
						State = 1;
						count_change = 0;
					}
					count_change += Time.deltaTime;
					switch (State) 
					{
					// Runs every frame while flying. It moves the current contact flags onto
					// FlyChild and clears GroundChild's, so the next read from NowPlayer sees
					// them.
					case 1://自転から飛行（３->1)
						GroundChild.GetComponent<PlayerCollision> ().top = false;
						GroundChild.GetComponent<PlayerCollision> ().ground = false;
						GroundChild.GetComponent<PlayerCollision> ().gimmick = false;

						FlyChild.GetComponent<PlayerCollision> ().top = is_top;
						FlyChild.GetComponent<PlayerCollision> ().ground = is_ground;
						FlyChild.GetComponent<PlayerCollision> ().gimmick = is_gimmick;

						NowPlayer = FlyChild;
						rigidbody2D.fixedAngle = true;//回転しない
						transform.rotation = Quaternion.Euler (0f, 0f, 0f);
						FlyChild.SetActive (true);
						GroundChild.SetActive (false);
						GetComponent<Animator> ().SetBool ("Flying", true);
						break;
					case 2://飛行から自転(1->2)
						// Acts only while GroundChild is inactive. The wings are hidden here and
						// count_change is zeroed so the timer restarts from this switch.
						if (!GroundChild.activeSelf) {
							FlyChild.GetComponent<PlayerCollision> ().top = false;
							FlyChild.GetComponent<PlayerCollision> ().ground = false;
							FlyChild.GetComponent<PlayerCollision> ().gimmick = false;

							GroundChild.GetComponent<PlayerCollision> ().top = is_top;
							GroundChild.GetComponent<PlayerCollision> ().ground = is_ground;
							GroundChild.GetComponent<PlayerCollision> ().gimmick = is_gimmick;

							NowPlayer = GroundChild;
							rigidbody2D.fixedAngle = false;//回転する
							rotateFlag = true;
							GetComponent<Animator> ().SetBool ("Roll", true);
							GetComponent<Animator> ().SetBool ("Flying", false);
							Wing1.SetActive (false);
							BWing1.SetActive (false);
							count_change = 0;
		
						}
						break;
					case 3://飛行から自転（1＝＞3)
						if (!GroundChild.activeSelf) {
							FlyChild.GetComponent<PlayerCollision> ().top = false;
							FlyChild.GetComponent<PlayerCollision> ().ground = false;
							FlyChild.GetComponent<PlayerCollision> ().gimmick = false;

							GroundChild.GetComponent<PlayerCollision> ().top = is_top;
							GroundChild.GetComponent<PlayerCollision> ().ground = is_ground;
							GroundChild.GetComponent<PlayerCollision> ().gimmick = is_gimmick;
						
							NowPlayer = GroundChild;
							rigidbody2D.fixedAngle = false;//回転する
							rotateFlag = false;
							GetComponent<Animator> ().SetBool ("Roll", true);
							GetComponent<Animator> ().SetBool ("Flying", false);
							Wing1.SetActive (false);
							BWing1.SetActive (false);
							count_change = 0;//一瞬で変わらないように調整
						}
						break;
					}
					if (!GoalFrag) {
						if (Input.GetMouseButton (0)) //クリック中の処理
						{
							tapPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
							// The Click animator flag is set only when the tap point is not over a
							// layer-19 object. The zero-length ray tests just what lies at that
							// point.
							if (!Physics2D.Raycast (tapPoint, -Vector2.up, 0f, layerPose)) 
							{
								GetComponent<Animator> ().SetBool ("Click", true);
							}
						}
	
						if (Input.GetMouseButtonUp (0)) //クリックが終わった瞬間の処理
						{
							GetComponent<Animator> ().SetBool ("Click", false);
						}

						if (Input.GetMouseButtonDown (0)) {
							tapPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
							// The tap sound plays only for a layer-13 hit, before Scene1 reports
							// the goal, and while the game is not paused (timeScale 0).
							if (Physics2D.Raycast (tapPoint, -Vector2.up, 0f, layerMask) && !Camera_obj.GetComponent<Scene1> ().GoalFlag && Time.timeScale != 0) {
								AudioManager.Instance.PlaySE ("neko01");
							}
						}

						NowWing.SetActive (true);
						NowBWing.SetActive (true);

						// Applies the tilt FixedUpdate computed, and only while flying and before
						// any Goal case has started.
						if (FirstGoalFrag && !GoalFrag && State == 1) 
						{
							transform.rotation = Quaternion.Euler (0f, 0f, degrees);			
						}
						//OffscremenStart関連　画面外に消えたかどうか、消えたら消えてから何秒後に消すかの設定
						if (OffscreenStart) 
						{
							// OffscreenPositionX is the camera's lead recorded when the body left
							// view, so with a recorded 5 the camera must be more than 5.9 ahead.
							// The timer only grows while that holds; after DeadTime seconds the
							// object deactivates, which also runs Init through OnDisable.
							if (Camera_obj.transform.position.x - transform.position.x > OffscreenPositionX + 0.9f) 
							{
								t += Time.deltaTime;
								if (t >= DeadTime) 
								{
									OffscreenStart = false;
									gameObject.SetActive (false);
									t = 0;
								}
							}

						}
						// Cleared every frame so PlayerCollision has to report contact again, and
						// no contact outlasts the frame it was seen in.
						NowPlayer.GetComponent<PlayerCollision> ().top = false;
						NowPlayer.GetComponent<PlayerCollision> ().ground = false;
						NowPlayer.GetComponent<PlayerCollision> ().gimmick = false;
						// Clamps vertical speed into the SpeedMode-scaled range, for example -8.4
						// to 7.35 at SpeedMode 1.05.
						if (rigidbody2D.velocity.y < MAXSPEED_DOWN * SpeedMode) {
							rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, MAXSPEED_DOWN * SpeedMode);//MAXSPEED_DOWN代入						
						} else if (rigidbody2D.velocity.y > MAXSPEED_Y * SpeedMode) {
							rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, MAXSPEED_Y * SpeedMode);//MAXSPEED_Y代入
						}
					}
				}
			}
			// Outside the GoalPositionFlag check, so Goal keeps running each frame while GoalFrag
			// is set.
			if (GoalFrag) 
			{
		
				Goal ();
			}

		}
	}

	void FixedUpdate ()
	{
		//add forceは値*Time.fixedDeltaTimeのため端末に依存しないで使える
		if (enableUpdate && FirstGoalFrag) 
		{
			// No player forces are applied while a goal sequence or a death is in progress.
			if(!GoalFrag && !MatatabiDeath)
			{
				// Computes the tilt that Update applies, using the upward or the downward gain
				// depending on the sign of velocity.y.
				VelocityY = rigidbody2D.velocity.y;
				if (VelocityY > 0) {
					degrees = rigidbody2D.velocity.y * MAXUPDEGREE / MAXSPEED_Y;
					degrees = degrees * 180;
				} else {
					degrees = rigidbody2D.velocity.y * MAXDOWNDEGREE / MAXSPEED_Y;
					degrees = 360 - degrees * 180;
				}
	
				if (Input.GetMouseButton (0)) 
				{//加速処理
					// Below the cap, the lift is (10/0.33 - 2*vy)*SpeedMode, so it weakens as the
					// body rises: vy 0 gives about 31.8, and vy 5 gives about 21.3 at SpeedMode
					// 1.05. At or above the cap, the final branch pins vy to the cap.
					if (rigidbody2D.velocity.y < MAXSPEED_Y * SpeedMode) 
					{
						rigidbody2D.AddForce (Vector2.up * (Jump_Speed / (size * Size_Ratio) - 2 * rigidbody2D.velocity.y) * SpeedMode);
						WCount++;
					} else if (rigidbody2D.velocity.y < 0f) 
					{
						rigidbody2D.AddForce (Vector2.up * (Jump_Speed * rigidbody2D.velocity.y / 1 / (size * Size_Ratio)) * SpeedMode);
					} else if (rigidbody2D.velocity.y < MAXSPEED_DOWN * SpeedMode) {
						rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, MAXSPEED_DOWN * SpeedMode);
					} else {
						rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, MAXSPEED_Y * SpeedMode);
					}

					// Below top speed, flight adds 0.2*SpeedMode to vx per physics step. Touching
					// a ceiling instead adds only a small force scaled by localScale.x.
					if (rigidbody2D.velocity.x < MAXSPEED_X * SpeedMode) {
						if (!is_top) {
							rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x + 0.2f * SpeedMode, rigidbody2D.velocity.y);
						} else {
							rigidbody2D.AddForce (Vector2.right * ADDFORCE_X / Jump_Speed * transform.localScale.x * SpeedMode);
						}
					}
					// An extra push whenever vx drops below 2, on top of the step above.
					if (rigidbody2D.velocity.x < 2f) {
						rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x + 0.3f * SpeedMode, rigidbody2D.velocity.y);
					}
			
				}
				if (Input.GetMouseButtonUp (0)) {
					// The downward force on release grows with vy squared, so it points down
					// whichever way the body was moving. At vy = 4 it is 10*16/20*1.05 = 8.4.
					rigidbody2D.AddForce (-(Vector2.up * Jump_Speed) * (Mathf.Pow (rigidbody2D.velocity.y, 2) / 20) * SpeedMode);

				}
				Converge ();//収束させて主人公を画面から外れないようにする
			}

		}
	}


	/// <summary>
	/// Steers the body toward Scene1's FormerPosition and FormerPositionY. It runs once per physics
	/// step from FixedUpdate.
	/// </summary>
	void Converge()
	{
		ReviseTempX = scene1.FormerPosition - transform.position.x;
		ReviseTempY = scene1.FormerPositionY - transform.position.y;

		// A body more than 1.5 behind the target x gains speed. A body not that far behind sheds
		// speed only when it is above MAXSPEED_X+0.2.
		if (ReviseTempX > 1.5f) 
		{
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x + 0.2f * SpeedMode, rigidbody2D.velocity.y);
		} else if (rigidbody2D.velocity.x > (MAXSPEED_X + 0.2f) * SpeedMode)
		{
			rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x - 0.2f * SpeedMode, rigidbody2D.velocity.y);
		}
		// A hard ceiling on vx: with MAXSPEED_X 3.5 and SpeedMode 1.05 it is 4.5*1.05 = 4.725.
		if (rigidbody2D.velocity.x >= (MAXSPEED_X + 1f) * SpeedMode)
		{
			rigidbody2D.velocity = new Vector2 ((MAXSPEED_X + 1f) * SpeedMode, rigidbody2D.velocity.y);

		}

		// More than 0.5 below the target there is a linear upward pull; more than 0.5 above, a
		// push down with -offset².
		if (ReviseTempY > 0.5f ) 
		{
			// A gap of 1 gives 0.4*1.05 = 0.42 upward. On the other side, -1 gives -0.42 and -2
			// gives -1.68, so the push down grows faster.
			rigidbody2D.AddForce (Vector2.up * ReviseTempY * ReviseRatio * SpeedMode);
		} else if (ReviseTempY < -0.5f) 
		{
			rigidbody2D.AddForce (Vector2.up * -1 * ReviseTempY * ReviseTempY * ReviseRatio * SpeedMode);
		}
	}

	/// <summary>
	/// Drives the end-of-stage motion, with the body kinematic throughout. Case 0 moves it along a
	/// timed path to a fixed spot. Cases 1 to 3 send it off at a constant velocity along a fixed
	/// direction.
	/// </summary>
	void Goal()
	{
		transform.localScale = new Vector3 (1, 1, 1);
		MakeKinematicTrue ();

		switch (GoalType) 
		{
		case 0://ゴール直前のふるまい
			t1 += Time.deltaTime;	//カウントを進める：ゴール直前の動き
			is_change = true;
			rigidbody2D.velocity = new Vector3 (0f, 0f,0f);
			transform.rotation = Quaternion.Euler(0f,0f,0f);
			FlyChild.transform.rotation = Quaternion.Euler(0f,0f,0f);
			GroundChild.transform.rotation = Quaternion.Euler(0f,0f,0f);

			if (!LastGoalFlag) {
				if (FirstGoalFrag) {
					rigidbody2D.fixedAngle = true;
					rigidbody2D.isKinematic = true;
					// The start y is captured once. The path then runs linearly from
					// (GoalPositionX, start y) to (GoalPositionX+1.8, 0) as t1 goes from 0 to
					// GoalTime.
					GoalPositionY = transform.position.y;
					GoalTempX = 2;
					GoalTempY = -transform.position.y;
					FirstGoalFrag = false;
				}

				if (t1 >= GoalTime) {
					t1 = GoalTime;
				}

				// Position is written directly, so the end test compares against the path. At t1 =
				// 0.25 of 0.5 the body is at GoalPositionX+0.9. The 1.65 threshold is reached at
				// about 0.46 s, after which the body snaps to +1.8, y 0.
				if (transform.position.x >= GoalPositionX + 1.65f) {
					rigidbody2D.fixedAngle = true;
					GoalPositionFlag = true;
					transform.position = new Vector3 (GoalPositionX + 1.8f, 0f, transform.position.z);
					rigidbody2D.velocity = new Vector3 (0f, 0f,0f);
					NowWing.SetActive (false);
					NowBWing.SetActive (false);
					GoalFrag = false;
					GetComponent<Animator> ().SetBool ("Goal", true);
					enabled_Player = false;
				} else {
					transform.position = new Vector3 (GoalPositionX + 1.8f * t1 / GoalTime, GoalPositionY + GoalTempY * t1 / GoalTime, transform.position.z);
				}
			} else if (LastGoalFlag) {
				// The last cat's path is longer and slower with TypeOfCat. For TypeOfCat 2 it
				// lasts 0.8 s, ends at GoalPositionX+3.4, y -0.1, and finishes once x passes
				// +3.25.
				if (t1 >= GoalTime + 0.15f * TypeOfCat) {
					t1 = GoalTime + 0.15f * TypeOfCat;
				}
				if (FirstGoalFrag) {
					rigidbody2D.fixedAngle = true;
					rigidbody2D.isKinematic = true;
					GoalPositionY = transform.position.y;
					transform.rotation = Quaternion.Euler (0f, 0f, 0f);
					GoalTempX = 2 + TypeOfCat;
					GoalTempY = -transform.position.y;
					FirstGoalFrag = false;
				}

				if (transform.position.x >= GoalPositionX + 1.25f + TypeOfCat) {
					transform.position = new Vector3 (GoalPositionX + 1.4f + TypeOfCat, -0.1f, transform.position.z);
					GoalPositionFlag = true;
					rigidbody2D.fixedAngle = true;
					rigidbody2D.velocity = new Vector3 (0, 0);
					NowWing.SetActive (false);
					NowBWing.SetActive (false);
					GoalFrag = false;
					GetComponent<Animator> ().SetBool ("LastGoal", true);
					enabled_Player = false;
				} else {
					transform.position = new Vector3 (GoalPositionX + (1.4f + TypeOfCat) * t1 / (GoalTime + 0.15f * TypeOfCat), GoalPositionY + GoalTempY * t1 / (GoalTime + 0.15f * TypeOfCat), transform.position.z);
				}
			}
			break;
		case 1:
			is_change = true;
			if (FirstGoalFrag) {
				GoalTempX = 14.4f;
				// The vertical sign heads the body toward y = 0 from either side.
				if (transform.position.y <= 0) {
					GoalTempY = 2.5f;
				} else {
					GoalTempY = -2.5f;
				}
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = true;
				transform.rotation = Quaternion.Euler (0f, 0f, 0f);
				// A unit direction scaled by GoalSpeedRatio. For case 1, sqrt(14.4²+2.5²) ≈ 14.62,
				// giving a velocity of about (4.93, 0.86). These cases never clear GoalFrag, so
				// Goal keeps setting this velocity every frame.
				GoalSpeedX = GoalTempX / Mathf.Sqrt (GoalTempX * GoalTempX + GoalTempY * GoalTempY);
				GoalSpeedY = GoalTempY / Mathf.Sqrt (GoalTempX * GoalTempX + GoalTempY * GoalTempY);
				FirstGoalFrag = false;
			}
			rigidbody2D.velocity = new Vector3 (GoalSpeedX * GoalSpeedRatio, GoalSpeedY * GoalSpeedRatio, 0);
			break;
		case 2:
			is_change = true;
			if (FirstGoalFrag) {
				GoalTempX = 14.4f;
				if (transform.position.y <= 0) {
					GoalTempY = 1.5f;
				} else {
					GoalTempY = -1.5f;
				}
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = true;
				transform.rotation = Quaternion.Euler (0f, 0f, 0f);
				GoalSpeedX = GoalTempX / Mathf.Sqrt (GoalTempX * GoalTempX + GoalTempY * GoalTempY);
				GoalSpeedY = GoalTempY / Mathf.Sqrt (GoalTempX * GoalTempX + GoalTempY * GoalTempY);
				FirstGoalFrag = false;
			}
			rigidbody2D.velocity = new Vector3 (GoalSpeedX * GoalSpeedRatio, GoalSpeedY * GoalSpeedRatio, 0);
			break;
		case 3:
			is_change = true;
			if (FirstGoalFrag) {
				GoalTempX = 14.4f;
				if (transform.position.y <= 0) {
					GoalTempY = 0.5f;
				} else {
					GoalTempY = -0.5f;
				}
				rigidbody2D.fixedAngle = true;
				rigidbody2D.isKinematic = true;
				transform.rotation = Quaternion.Euler (0f, 0f, 0f);
				GoalSpeedX = GoalTempX / Mathf.Sqrt (GoalTempX * GoalTempX + GoalTempY * GoalTempY);
				GoalSpeedY = GoalTempY / Mathf.Sqrt (GoalTempX * GoalTempX + GoalTempY * GoalTempY);
				FirstGoalFrag = false;
				AudioManager.Instance.PlaySE ("Goal");
			}
			rigidbody2D.velocity = new Vector3 (GoalSpeedX * GoalSpeedRatio, GoalSpeedY * GoalSpeedRatio, 0);
			break;
		default:
			break;
		}

	}

	/// <summary>
	/// Plays the wing sound only when the body's x exactly equals Scene1's FormerPosition, outside
	/// death, pause and goal.
	/// </summary>
	public void wingSE()
	{
		if(!MatatabiDeath && Time.timeScale != 0 && !Camera_obj.GetComponent<Scene1> ().GoalFlag)
		{
			if (transform.position.x == scene1.FormerPosition) 
			{
				AudioManager.Instance.PlaySE ("wing");
			}
		}
	}

	public void ChangeSpeed(int flag)
	{
		// flag is added to a running total, so calls accumulate; a call with 0 changes nothing.
		flag_speed +=flag;
		// The top speed compounds by 20% for each speed step. For example, flag_speed 2 gives 3.5
		// * 1.44 = 5.04; SpeedMode is applied where it is compared, as after Init.
		MAXSPEED_X = 3.5f * Mathf.Pow (1.2f, flag_speed);
		if (flag >= 0)
		{
			// The push scales with vx squared and (mass/0.8)². At the mass of 0.8 set in Start,
			// the mass factor is 1. Speeding up uses factor 3 and slowing uses 1.2, so +1 at vx 3
			// gives 3*9*1.05 = 28.35.
			rigidbody2D.AddForce (Vector2.right * flag * 3f * Mathf.Pow(rigidbody2D.velocity.x,2)*(rigidbody2D.mass/0.8f)*(rigidbody2D.mass / 0.8f) * SpeedMode) ;//mass*mass足した
		} else {
			rigidbody2D.AddForce (Vector2.right * flag * 1.2f* Mathf.Pow(rigidbody2D.velocity.x,2)*(rigidbody2D.mass/0.8f)*(rigidbody2D.mass / 0.8f) * SpeedMode) ;
		}
	}

	/// <summary>
	/// Runs every frame while MatatabiDeath is set. It faces the body along its last horizontal
	/// direction and hides every body and wing sprite.
	/// </summary>
	void DeathJudge()
	{//マタタビに当たった時のデス処理
		if (rigidbody2D.velocity.x < 0) 
		{
			transform.rotation = Quaternion.Euler (0f, 180f, 0f);//左向きのまま止まるおかしくなるのを防ぐ
		} else 
		{
			transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		}
		enabled_Player = false;
		FlyChild.gameObject.SetActive (false);
		GroundChild.gameObject.SetActive (false);
		Wing1.gameObject.SetActive (false);
		BWing1.gameObject.SetActive (false);
		WingG.gameObject.SetActive (false);
		BWingG.gameObject.SetActive (false);

		// The one-time part moves the object to the DeathPlayer layer, stops its own Animator and
		// starts the Matatabi child's animation.
		if(MatatabiDeathFirst)
		{
			MatatabiDeathFirst = false;
			gameObject.layer = LayerMask.NameToLayer("DeathPlayer");//キャラがいなくなっても進める
			GetComponent<Animator> ().enabled = false;
			Matatabi.SetActive (true);
			Matatabi.GetComponent<Animator> ().enabled = true;
		}

	}

	/// <summary>
	/// Returns the cat to flying with default speed and sprites. GoalFrag, GoalPositionFlag,
	/// GoalType and t1 keep their values, since only Start clears them.
	/// </summary>
	public void Init()
	{
		debug++;
		FirstGoalFrag = true;

		NowPlayer = FlyChild;
		GetComponent<Animator>().SetBool("Matatabi", false);

		flag_speed = 0;
		MAXSPEED_X = 3.5f;

		MatatabiDeath = false;
		MatatabiDeathFirst = true;
		enabled_Player = true;
		RollingSizeRatio = 0;

		Matatabi.gameObject.SetActive (false);
		FlyChild.gameObject.SetActive (true);
		goal.gameObject.SetActive (false);
		GroundChild.gameObject.SetActive (false);
		Wing1.gameObject.SetActive (true);
		BWing1.gameObject.SetActive (true);
		WingG.gameObject.SetActive (false);
		BWingG.gameObject.SetActive (false);
		FlyChild.GetComponent<PlayerCollision> ().top = false;
		FlyChild.GetComponent<PlayerCollision> ().ground = false;
		FlyChild.GetComponent<PlayerCollision> ().gimmick = false;

		// Puts the wing back at its rest offset.
		Wing1.transform.localPosition = new Vector3 (-0.05f, -0.02f, 0); 

		transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		FlyChild.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/" + this.name + "/default");
		Wing1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/Wings/1");
		BWing1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/BWings/1");
		GroundChild.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("GraphicsOfCats/" + this.name + "/roll");

		State = 1;

	}



	/// <summary>
	/// Adds torque of 85*scale.x²*SpeedMode, about 89.25 at scale 1. The sign comes from
	/// rotateFlag, which is true for State 2 and false for State 3.
	/// </summary>
	public void MakeRotate()//自転するときのnekoの見た目の変更
	{
		if(rotateFlag)
		{
			rigidbody2D.AddTorque (85f * transform.localScale.x * transform.localScale.x * SpeedMode);
		}else
		{
			rigidbody2D.AddTorque (-85f * transform.localScale.x * transform.localScale.x * SpeedMode);
		}

	}
	public void MakeRoll()//自転するときのnekoの見た目の変更２
	{
		GetComponent<Animator> ().SetBool ("Roll", false);
	}

	public void MakeGoalAnimationTrue()//追加
	{
		GoalAnimation = true;
	}

	public void MakeAngleTrue()//追加
	{
		rigidbody2D.fixedAngle = true;
	}

	public void MakeKinematicTrue()//追加
	{
		rigidbody2D.isKinematic = true;
	}

	public void MakeGoalFalse()
	{
		GetComponent<Animator>().SetBool("Goal",false);
	}

	/// <summary>
	/// Records the camera's lead at the moment the body leaves view, only once per absence and only
	/// after Start. A dead cat is deactivated as soon as it is off screen.
	/// </summary>
	void OnBecameInvisible () 
	{
		//画面外に出た際のOffScreenPositionの書き方
		if (isStart && !OffscreenStart && Camera_obj != null) 
		{
			OffscreenPositionX = Camera_obj.transform.position.x - transform.position.x;
			OffscreenStart = true;
		}
		if (MatatabiDeath) 
		{
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Clears OffscreenStart so Update stops counting toward deactivation while the body is
	/// visible.
	/// </summary>
	void OnBecameVisible () 
	{
		//画面内に戻ってきたらフラグはfalse
		AudioManager.Instance.isPlay = true;
		enabled_Player = true;
		OffscreenStart = false;
	}

	void OnEnable () 
	{
		// Skipped on the first enable, which comes before Start. Later enables restart the BGM,
		// play a sound and reset the cat.
		if (isStart) 
		{
			AudioPlayer.Instance.InitBGM ();
			AudioManager.Instance.PlaySE ("neko07");
			Init ();
		}
	}

	void OnDisable () 
	{
		// Every deactivation resets the cat, including the offscreen removal in Update and the
		// death removal in OnBecameInvisible.
		Init ();
	}
}
