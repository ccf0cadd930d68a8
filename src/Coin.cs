/*
 * Collectible coin numbered 1 to 3. On its first touch by a Child_Player it sets the matching
 * CoinNFlag on the camera's MISSION, disables its collider and plays the GetFlag animation, and
 * AnimationEnd hides it. While Scene1.CameraBlackOut is on, a collected coin lying right of the
 * current checkpoint is restored and its flag is cleared, so coins before the checkpoint stay
 * collected.
 */
using UnityEngine;

/// <summary>
/// コインに当たったかを通知するもの
/// オブジェクトに対して設定する
/// </summary>
public class Coin : MonoBehaviour
{
    // Cameraオブジェクトを入れるところ
    public GameObject Camera;
    // チェックポイント復活したらコインを復活できるようにするスクリプト
    public bool Collision_Flag;
    /// <summary>
    /// Selects Coin1Flag, Coin2Flag or Coin3Flag; any other value still collects the coin but sets
    /// no mission flag.
    /// </summary>
    public int CoinNumber;
    private Scene1 scene1;
    private MISSION mission;
    // Use this for initialization
    void Start()
    {
        // 初期化しておく
        Collision_Flag = false;
        GetComponent<Collider2D>().isTrigger = true;
        Camera = GameObject.FindWithTag("MainCamera");
        scene1 = Camera.GetComponent<Scene1>();
        mission = Camera.GetComponent<MISSION>();
    }

    // Update is called once per frame
    void Update()
    {
        if ((Collision_Flag == true) && (scene1.CameraBlackOut == true))
        {
            // Example: with the checkpoint at x 10, a coin at x 15 is restored and a coin at x 5
            // keeps its pickup.
            if(transform.position.x > scene1.NowCheckPoint.transform.position.x)
            {
                Collision_Flag = false;
                if (CoinNumber == 1)
                {
                    mission.Coin1Flag = false;
                }
                else if(CoinNumber ==2)
                {
                    mission.Coin2Flag = false;
                }
                else if(CoinNumber == 3)
                {
                    mission.Coin3Flag = false;
                }
                GetComponent<Renderer>().enabled = true;
                GetComponent<Collider2D>().enabled = true;
                GetComponent<Animator>().SetBool("GetFlag", false);
            }
        }
    }
    // プレイヤー（子）とヒットしたら
    void OnTriggerEnter2D(Collider2D collision)
    {
        if ((Collision_Flag == false) && (collision.gameObject.tag == "Child_Player"))
        {
            // コイン回収する際の効果音を鳴らす
            AudioManager.Instance.PlaySE("Star");
            
            // コイン獲得したら
            Collision_Flag = true;

            // その時の番号のコインを取得したかのフラグをtrueにする
            if(CoinNumber == 1)
            {
                mission.Coin1Flag = true;
            }
            else if(CoinNumber == 2)
            {
                mission.Coin2Flag = true;
            }
            else if(CoinNumber == 3)
            {
                mission.Coin3Flag = true;
            }

            // Disabling the collider keeps the trigger from firing again until the reset
            // re-enables it.
            GetComponent<Collider2D>().enabled = false;
            GetComponent<Animator>().SetBool("GetFlag", true);
        }
	}

    // 画面に表示されていたら
    void OnBecameVisible()
    {
        GetComponent<Animator>().enabled=true;
    }

    // 表示されなくなったら
    void OnBecameInvisible()
    {
        // The animator runs only while the coin is on screen.
        GetComponent<Animator>().enabled=false;
    }

    /// <summary>
    /// アニメーションを1周回したときに行う
    /// すべてのオブジェクトが飛んでいってよく分からなくなるので何もアニメーションが行われなくなった後に消す
    /// </summary>
    void AnimationEnd()
    {
        GetComponent<Animator>().SetBool("GetFlag", false);
        GetComponent<Animator>().enabled = false;
        // The renderer comes back only through the checkpoint reset in Update.
        GetComponent<Renderer>().enabled = false;
    }
    
}
