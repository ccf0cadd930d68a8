/*
 * Scrolls a wide sprite left at a fixed speed and tiles it. When a copy leaves view on the left,
 * it jumps right by the total width of the repeated copies. While Scene1.DeadFlag is true, each
 * frame puts it back at its start position.
 */
using UnityEngine;

public class AirControlToLeft : MonoBehaviour {
	
	GameObject Camera;
	
	public float AirSpeed = 2.1f;
	public int RepeatNumber = 2; //横長画像を何回繰り返すか
	/// <summary>
	/// Start sets this from the sprite's world bounds. It is not a value to set by hand.
	/// </summary>
	public float Width;
	private Scene1 scene1; //Scene1コンポーネントをアタッチしているCameraのコンポーネント
	
	public float CheckPositionX; //シーン開始時の座標
	public float CheckPositionY;
	public float CheckPositionZ;
	
	// Use this for initialization
	void Start () {
		//Main Cameraオブジェクトの取得
		Camera = GameObject.FindWithTag ("MainCamera");

		//Main CameraオブジェクトからScene1コンポーネントを取得
		scene1 = Camera.GetComponent<Scene1> ();
		// Velocity is set only once here. After a reset, the body keeps moving left at the same
		// speed.
		GetComponent<Rigidbody2D>().velocity = new Vector3 (-1*AirSpeed, 0 );
		Width = this.gameObject.GetComponent<SpriteRenderer> ().bounds.size.x; //画像の横幅を取得
		
		//シーン開始時に、リスポーンのために座標をチェック
		CheckPositionX = this.transform.position.x;
		CheckPositionY = this.transform.position.y;
		CheckPositionZ = this.transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		//scene1のDeadflagがTrueならば(1/2黒塗りにされた時)位置を初期化
		if (scene1.DeadFlag) {
			this.transform.position = new Vector3 (CheckPositionX, CheckPositionY, CheckPositionZ);
		}
	}
	
	//カメラが映している範囲外にいる時に呼ばれるイベント
	void OnBecameInvisible(){
		if (this.transform.position.x < Camera.transform.position.x) { //背景の範囲より左に行き切ったら逆側の右に移動させる
			// The check uses world x, but the shift is in local space. For example, a width of 20
			// with RepeatNumber 2 moves the copy 40 right. Copies that leave view on the right are
			// not moved.
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x+(Width*RepeatNumber), this.transform.localPosition.y, this.transform.localPosition.z);
		} 
	}
}
