/*
 * Goal trigger that counts each cat once, using the parent Player_A's colFlag, and decides which
 * cat ends the stage. In normal mode it tells Scene1 the goal was reached. It treats the cat as
 * last only if no active Player is left of it, or at the same x with a smaller TypeOfCat. Earlier
 * cats get a skill type cycling 1, 2, 3, while the last cat's type is passed to MISSION. With
 * LastGoalFlag set, every arriving cat is marked as a last-goal cat instead.
 */
using UnityEngine;

/// <summary>
/// ゴールに触れたときに効果を決めるもの
/// </summary>
public class Goal : MonoBehaviour
{
    //今使用しているカメラを取得する
    GameObject Camera;
    //子供じゃない猫を取得する
    GameObject GoalPlayer;
    // ゴールしたうちの１匹のポジションを記録しておく
    float GoalPlayerPosition;
    //今使用しているプレイヤーを取得する
    GameObject[] Players;
    // 最後の一匹かどうか（スキル）
    public bool LastFlag;
    // ゴールした猫のタイプを格納する
    int GoalCatType;
    //繰り返し見て最後にゴールした猫以外かどうか判別する(スキル用)
    int Type;
    //ラストゴールと最後にゴールした猫が違う位置で当たったかどうか判別するフラグ
    public bool LastGoalFlag;

    // Use this for initialization

    void Start()
    {
        // 1回通り過ぎたらもう二度と出てこない奴
        GoalCatType = 0;
        LastFlag = false;
        // Only Player objects active at this moment are listed; later activations are not added.
        Players = GameObject.FindGameObjectsWithTag("Player");
        Camera = GameObject.FindWithTag("MainCamera");
        // とりあえずまず脳筋に赤色を出現させてから
        Type = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 指定した位置に子プレイヤーが触れたことを確認した時の処理
    /// </summary>
    /// <param name="collision">当たったプレイヤー</param>
    void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.gameObject.tag == "Child_Player")
        {
            // コライダーが二つある状態なのでコライダーが1回触れた時はゴール判定しない
            // (当たり判定箇所を２つ作ったらダブる)
            if (collision.transform.parent.gameObject.GetComponent<Player_A>().colFlag == true)
            {
                return;
            }
            collision.transform.parent.gameObject.GetComponent<Player_A>().colFlag = true;
            // The sound plays once per cat because of the colFlag check above.
            AudioManager.Instance.PlaySE("Goal");

            // ラストゴールが設置されていない時
            if (LastGoalFlag == false)
            {
                // カメラにゴールしたことを伝え
                Camera.GetComponent<Scene1>().GoalFlag = true;

                // 最後のゴールと仮定しておいて
                LastFlag = true;
                // ゴールした子プレイヤーを入れて
                GoalPlayer = collision.gameObject;
                // ゴールした１匹の座標を記録しておく
                GoalPlayerPosition = GoalPlayer.transform.parent.transform.position.x;
                //ゴールした子プレイヤーと同じ子プレイヤー以外を全て回して
                foreach (GameObject player in Players)
                {
                    // オフスクリーン状態じゃない奴（１体目はクリアしている）
                    // だけど、オフスクリーン書くと消されて処理されない奴
                    if (player.activeSelf == true)
                    {
                        // 一体目のゴール判定をしていない子プレイヤーが
                        // 一体目のゴール判定したやつより左側にいたら
                        if (player.transform.position.x < GoalPlayerPosition)
                        {
                            // 最後のゴールじゃない
                            LastFlag = false;
                            // Example: with the goal cat at x 50, an active player at x 48 makes
                            // this goal not the last.
                            break;
                        }
                    }
                    // オフスクリーン状態じゃない奴（１体目はクリアしている）
                    // だけど、オフスクリーン書くと消されて処理されない奴
                    if (player.activeSelf == true)
                    {
                        // 一体目のゴール判定したやつと位置が被っていて
                        if (player.transform.position.x == GoalPlayerPosition)
                        {
                            // 猫のタイプの値が一体目のゴール判定したやつより小さかったら
                            if (player.GetComponent<Player_A>().TypeOfCat < GoalPlayer.transform.parent.GetComponent<Player_A>().TypeOfCat)
                            {
                                // 最後のゴールじゃない
                                LastFlag = false;
                                // The same x with a smaller TypeOfCat also makes it not last, for
                                // example type 1 against a goal cat of type 2 at x 50. The goal
                                // cat itself has an equal type and never triggers this.
                                break;
                            }
                        }
                    }
                }
                // 最後のゴール相当ではない場合次のゴールにスキルを表示させる
                // スキル表示用
                if(LastFlag == false)
                {

                    // ゴールした１匹のスキルを変化させ
                    GoalPlayer.transform.parent.GetComponent<Player_A>().GoalFrag = true;
                    // Example cycle: successive non-last cats get GoalType 1, 2, 3, then 1 again.
                    GoalPlayer.transform.parent.GetComponent<Player_A>().GoalType = Type;
                    // スキルを変えるよう
                    Type++;
                    // スキル表示が行われなくなったら（こんなトコでやるなよって話だが
                    if (Type >= 4)
                    {
                        Type = 1;
                    }
                }
                else if (LastFlag == true)
                {


                    GoalCatType = GoalPlayer.transform.parent.GetComponent<Player_A>().TypeOfCat;

                    // MISSION.Update saves this type as the next stage's CatsType once
                    // LastGoalFlag is true.
                    Camera.GetComponent<MISSION>().GoalCatType = GoalCatType;
                    Camera.GetComponent<MISSION>().LastGoalFlag = true;
                    GoalPlayer.transform.parent.GetComponent<Player_A>().GoalPositionX = transform.position.x;
                    GoalPlayer.transform.parent.GetComponent<Player_A>().LastGoalFlag = false;
                    GoalPlayer.transform.parent.GetComponent<Player_A>().GoalFrag = true;
                    // GoalType 0 separates the last cat from skill types 1 to 3.
                    GoalPlayer.transform.parent.GetComponent<Player_A>().GoalType = 0;
                }
            }
            // ラストゴール設置状態
            else if (LastGoalFlag == true)
            {
                // In last-goal mode Scene1.GoalFlag is not set here, and the rotation of the child
                // collider's object, not its parent's, is zeroed.
                GoalPlayer = collision.gameObject;
                GoalPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
                GoalPlayer.transform.parent.GetComponent<Player_A>().GoalPositionX = transform.position.x;
                GoalPlayer.transform.parent.GetComponent<Player_A>().LastGoalFlag = true;
                GoalPlayer.transform.parent.GetComponent<Player_A>().GoalFrag = true;
                GoalPlayer.transform.parent.GetComponent<Player_A>().GoalType = 0;
            }
        }
    }
}
