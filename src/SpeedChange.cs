/*
 * Trigger that, when a Child_Player enters, moves every Player one speed step through ChangeSpeed:
 * +1 for a SpeedUp tag and −1 for SpeedDown. It shifts Scene1.flag_speed the same way so the
 * camera keeps pace, then switches its collider off until Scene1 reports a death.
 */
using UnityEngine;

public class SpeedChange : MonoBehaviour {
	
	private GameObject[] Players;
	public bool Collision_Frag;
	public GameObject Camera;
	
	// Use this for initialization
	void Start () {
		Collision_Frag = false;
		this.collider2D.isTrigger = true;
		Players = GameObject.FindGameObjectsWithTag ("Player");
		Camera = GameObject.FindWithTag ("MainCamera");
	}
	public float debug;
	// Update is called once per frame
	void Update () {
		// Re-arms the item after a death; Scene1's respawn sets flag_speed back to 0 at the same
		// time.
		if (Collision_Frag && Camera.GetComponent<Scene1>().DeadFlag) {
			Collision_Frag = false;
			this.collider2D.enabled = true;
		}
	}

	void OnTriggerEnter2D (Collider2D collision) {
		if (Collision_Frag == false) {
			//加速するアイテムの場合プレイヤーに１段階プラスする
			if (collision.gameObject.tag == "Child_Player" && this.gameObject.tag == "SpeedUp") {
				
				foreach(GameObject player in Players){
					player.GetComponent<Player_A>().ChangeSpeed(1);
				}
				Camera.GetComponent<Scene1>().flag_speed++;
				Collision_Frag = true;
				this.collider2D.enabled = false;
			}
			//減速するアイテムの場合プレイヤーに１段階マイナスする
			else if (collision.gameObject.tag == "Child_Player" && this.gameObject.tag == "SpeedDown") {
				foreach(GameObject player in Players){
					debug++;
					player.GetComponent<Player_A>().ChangeSpeed(-1);
				}
				Camera.GetComponent<Scene1>().flag_speed--;
				Collision_Frag = true;
				this.collider2D.enabled = false;
			}
		}
	}
}
