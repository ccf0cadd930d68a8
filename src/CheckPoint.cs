/*
 * Marks a checkpoint as reached when a Child_Player collider first enters its trigger. The flag
 * then stays true; only Start clears it.
 */
using UnityEngine;

// 主人公のBoxCollider2Dと接触時に、実行するイベント
// チェックポイントを示すフラグを明示的にオンに
public class CheckPoint : MonoBehaviour {

	// Use this for initialization
	void Start(){
		CheckPointFlag = false;
	}

	// チェックポイントに接触した場合、チェックポイントを示すフラグをオンにする
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (!CheckPointFlag && collision.gameObject.tag == "Child_Player") {
			CheckPointFlag = true;
		}
	}


	// チェックポイントを明示化する変数
	public bool CheckPointFlag;
}
