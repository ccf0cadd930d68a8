using UnityEngine;

/// <summary>
/// ロープ切ると上から何かが落ちてくるギミック
/// </summary>
public class DropGimmick : MonoBehaviour {
    // 一回にしたほうがいいよね…（小声）
    // 重力かけるオブジェクトおんにゃじ
    private bool Collision_Frag;

    // Use this for initialization
    void Start () {
        // 重力と当たり判定を消しておく
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
	}

    /// <summary>
    /// 当たり判定が生きていればプレイヤーと当たった時に効果を起こす
    /// そのオブジェクトの重力と当たり判定をつける
    /// </summary>
    /// <param name="collision"></param>
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Collision_Frag is set only here, so the object switches to physics once per scene load
        // and later touches are ignored.
        if (Collision_Frag == false && collision.gameObject.tag == "Child_Player")
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            Collision_Frag = true;
        }
    }
}
