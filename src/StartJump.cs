/*
 * Drives the cat sprite under the camera object. Start reads the cat kind from the parent's
 * MISSION component and sets the matching Animator bool. The sprite then waits for the parent's
 * Scene1 to raise AnimationStartFlag, plays the jump once and, after JumpFlagTrue, pushes upward
 * while the mouse button is held. makeStartFlagTrue ends that phase and raises
 * Scene1.AnimationEndFlag.
 */
using UnityEngine;

public class StartJump : MonoBehaviour {
	//タッチ中の上昇スピード
	private const float Jump_Speed = 100f;
	//ステージごとのキャラクターの生成
	public int type;
	//１回しか呼ばれないようにするフラグ
	private bool flag;
	private bool Firstflag = true;
	//ゲームスタート後で特定の処理だけ
	private Scene1 scene;
	private GameObject Camera;
	private bool JumpFlag;

	void Start() {
		transform.localScale = new Vector3(2f, 2f, 2f); 
		
		Camera = transform.parent.gameObject;
		type = Camera.GetComponent<MISSION>().CatsType;
		switch (type) {
		case 0:
			GetComponent<Animator>().SetBool("Mike", true);
			break;
		case 1:
			GetComponent<Animator>().SetBool("Scottish", true);
			break;
		case 2:
			GetComponent<Animator>().SetBool("American", true);
			break;
		case 3:
			GetComponent<Animator>().SetBool("Munchikin", true);
			break;
		case 4:
			GetComponent<Animator>().SetBool("Persian", true);
			break;
		case 5:
			GetComponent<Animator>().SetBool("Russian", true);
			break;
		}
		scene = gameObject.transform.parent.GetComponent<Scene1>();

		flag = true;
		// Firstflag goes false only here, so OnEnable reapplies the cat animation only on
		// re-enables after Start. The first OnEnable runs before Start, when type has not been
		// read yet.
		Firstflag = false;
		JumpFlag = false;	
		rigidbody2D.isKinematic = true;
	}

	void Update() {
		if (scene.AnimationStartFlag == true) {
			if (flag == true) {
				//ネコのジャンプ,ステージスタート前
				GetComponent<Animator> ().SetBool ("Jump", true);
				transform.localPosition = new Vector3 (transform.localPosition.x + 1.0f, transform.localPosition.y, transform.localPosition.z);
				// flag is raised again by each OnEnable, so every re-enable gets one more jump
				// trigger and a one-unit nudge.
				flag = false;
			}	
			if(Input.GetMouseButton(0)==true && JumpFlag == true){
				// The force falls as climb speed rises: 100 at velocity.y 0, 60 at 20, zero at 50
				// and negative above that, which caps the rise.
				rigidbody2D.AddForce(Vector2.up * (Jump_Speed - 2*rigidbody2D.velocity.y));
			}
		}
	}

	void OnEnable() {
		//リスタート時の大本系
		flag = true;
		if (Firstflag == false) {
			switch (type) {
			case 0:
				GetComponent<Animator>().SetBool("Mike", true);
				break;
			case 1:
				GetComponent<Animator>().SetBool("Scottish", true);
				break;
			case 2:
				GetComponent<Animator>().SetBool("American", true);
				break;
			case 3:
				GetComponent<Animator>().SetBool("Munchikin", true);
				break;
			case 4:
				GetComponent<Animator>().SetBool("Persian", true);
				break;
			case 5:
				GetComponent<Animator>().SetBool("Russian", true);
				break;
			}
		}
		GetComponent<Animator>().SetBool("Jump", false);

	}


	public void makeStartFlagTrue() {
		//外部処理に関して
		JumpFlag = false;
		scene.AnimationEndFlag = true;
		GetComponent<Animator> ().SetBool ("Jump",false);
	}

	public void JumpFlagTrue() {
		JumpFlag = true;
	}
}
