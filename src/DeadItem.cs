/*
 * Trigger that, each time a Child_Player enters it, marks the parent's Player_A as killed by
 * matatabi, reports one count to the GooglePlay component and plays a sound.
 */
using UnityEngine;

/// <summary>
/// またたびぶつかると確定で死ぬもの
/// </summary>
public class DeadItem : MonoBehaviour {
    // プレイヤーオブジェクトを代入する
    private GameObject Player;
    public int MatatabiCount;
    private GooglePlay googleplay;
    // Use this for initialization
    void Start () {
        // 何度も通り抜けさせれるように
        GetComponent<Collider2D>().isTrigger = true;
        googleplay = GameObject.FindWithTag("GameService").GetComponent<GooglePlay>();
    }

    /// <summary>
    /// 子プレイヤーと当たると親プレイヤーをやられた判定にする
    /// </summary>
    /// <param name="collision"></param>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Child_Player")
        {
            // The child collider's parent must hold Player_A, and no flag stops repeated entries.
            Player = collision.transform.parent.gameObject;
            Player.GetComponent<Player_A>().MatatabiDeath = true;
            googleplay.Matatabi(1);
            AudioManager.Instance.PlaySE("neko02");
        }
    }
}
