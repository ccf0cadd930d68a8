/*
 * Waits after the goal and then starts the clear animation once, using the Scene1 and MISSION
 * components found on the main camera. Update counts t only while Scene1.GoalAnimationFirstFlag is
 * false. A normal goal fires after 1.0 s with a BGM fade and a sound; a last goal fires after 1.2
 * s, and only when the stage has been cleared before.
 */
using UnityEngine;

/// <summary>
/// ステージクリア後にキャラクタを一定時間待機させて、
/// その後クリアすることを通知する
/// オブジェクトに対して設定する
/// </summary>
public class ClearChar : MonoBehaviour {
    // カメラオブジェクト
    private GameObject Camera_obj;
    private Scene1 scene1;
    // 一度戻ってこないようにするフラグ
    private bool FirstFlag;

    //ステージクリア後に経過時間を測る
    public float t;
    private int StagePlayCount;
	
	// Use this for initialization
	void Start () {
        Camera_obj = GameObject.FindWithTag("MainCamera");
        scene1 = Camera_obj.GetComponent<Scene1>();
        
        // フラグと経過時間を初期化
        FirstFlag = true;

        t = 0.0f;
        // Copied once here, so later increments made in MISSION.Update are not seen by this class.
        StagePlayCount = Camera_obj.GetComponent<MISSION>().StagePlayCount;
	}
	
	// Update is called once per frame
	void Update () {
        if (FirstFlag)
        {
            if (!scene1.GoalAnimationFirstFlag)
            {
                t += Time.deltaTime;
                if (scene1.LastGoal == false && t >= 1.0f)
                {
                    // BGMを消していく
                    AudioPlayer.Instance.FadeOut(0.2f);
                    AudioManager.Instance.PlaySE("Lastgoal");
                    SaveDataManager.Save();
                    GetComponent<Animator>().SetBool("Clear", true);
                    // Cleared so the clear step can run only once.
                    FirstFlag = false;
                }

            }
            if ((scene1.LastGoal == true) && (t >= 1.2) && (StagePlayCount >= 1))
            {
                SaveDataManager.Save();
                GetComponent<Animator>().SetBool("Clear", true);
                FirstFlag = false;
            }
        }
	}

    /// <summary>
    /// クリア処理に移行すると連絡する
    /// </summary>
    public void isFinish()
    {
        scene1.StageClearFlag = true;
    }
}
