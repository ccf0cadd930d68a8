/*
 * Loads a stage's saved clear count and three mission results in Awake, so other components' Start
 * methods can read them, then judges the missions when Scene1 reports a goal. Every save key is
 * passed through the Passward component's MyEncryption. Values stored in an older format as
 * encrypted PlayerPrefs strings are read first and copied to SaveDataManager. On the first
 * GoalFlag frame, Update raises the clear count and starts the Mission coroutine. That coroutine
 * checks one mission per frame against Scene1's death and goal counts or the coin flags set by
 * Coin. After Goal sets LastGoalFlag, the last cat's type is saved as CatsType.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ステージごとのミッションの合否を判定し記録するもの
/// </summary>
public class MISSION : MonoBehaviour {
    //　判定中のミッション内容の種類
    private int State;
    // 判定用
    private int MissionFlag;
    //1回呼ばれたら解除にならないように　
    private bool FirstFlag;
    /// <summary>
    /// Index 0 to 2 of the mission the coroutine is judging.
    /// </summary>
    private int MissionCount;
    /// <summary>
    /// Plain key for the current mission; for example, StageNumber 3 and index 1 give
    /// Stage3Mission2Clear before encryption.
    /// </summary>
    private string NowColumn;

    // ステージ番号
    public int StageNumber;

    //ステージクリア回数
    public int StagePlayCount;
        //ミッション内容別に番号格納しとく
    public int Mission1ContentType;
    public int Mission2ContentType;
    public int Mission3ContentType;
    //その人数の時にミッション成功させるというあれ
    public int CatsAliveJudgeNumber;
    public int CatsAliveJudgeNumber2;

    // 以前クリアしたミッションの状態用　0=未クリア　1=クリアだぜ
    public int Mission1Flag;
    public int Mission2Flag;
    public int Mission3Flag;

    //上記３値を今回取得した際の値を格納的な奴だぜ　ライト用 
    public int Mission1FirstFlag;
    public int Mission2FirstFlag;
    public int Mission3FirstFlag;

    /// <summary>
    /// Cat type carried over from the previous stage's last goal, or 0 when nothing is saved.
    /// </summary>
    public int CatsType;

    //Scene1スクリプト使ってるんですよ
    private Scene1 scene1;


    //ステージ遷移用フレーム数
    public int FormerStage;

    //ゴールした時の猫のタイプを判別するもの
    public bool GoalCatFirstFlag;
    public int GoalCatType;
    //こいつが変わったらゴールさせる
    public bool LastGoalFlag;

    //コインの3ステージ用フラグ
    public bool Coin1Flag;
    public bool Coin2Flag;
    public bool Coin3Flag;

    // デバッグ用
    public int debug;

    //ミッションスタート判定用よー
    private int i;
    //セーブ簡略化用
    string DataSave;
    #region　XOR暗号用
    Passward myencrypt;
    #endregion
    /// <summary>
    /// Awake runs before the Start of scene objects, so ClearChar and Duplicate see these loaded
    /// values in their Start.
    /// </summary>
    void Awake()
    {
        #region XOR暗号用
        myencrypt = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
        #endregion
        #region クリア数取得
        {
            DataSave = myencrypt.MyEncryption("Stage" + StageNumber + "Clear");
            // The legacy value is read first; 0 means it is missing, zero or unreadable, and
            // SaveDataManager is asked next.
            StagePlayCount = GetOldEncryptedValue(DataSave);

            // 初期値
            if (StagePlayCount == 0)
            {
                // The else branch keeps 0, so a missing key and a stored 0 look the same.
                if (SaveDataManager.GetInt(DataSave, 0) != 0)
                {
                    StagePlayCount = SaveDataManager.GetInt(DataSave, 0);

                }
                else
                {
                    StagePlayCount = 0;
                }
            }
        }
        #endregion

        #region　ミッション1用（判定終了時にステータスを格納）
        {
            DataSave = myencrypt.MyEncryption("Stage" + StageNumber + "Mission1Clear");
            Mission1Flag = GetOldEncryptedValue(DataSave);
            // 初期値
            if (Mission1Flag == 0)
            {
                if (SaveDataManager.GetInt(DataSave, 0) != 0)
                {
                    Mission1Flag = SaveDataManager.GetInt(DataSave, 0);
                }
                else
                {
                    Mission1Flag = 0;
                }
            }
        }
        #endregion

        #region　ミッション2用（判定終了時にステータスを格納）
        {
            DataSave = myencrypt.MyEncryption("Stage" + StageNumber + "Mission2Clear");
            Mission2Flag = GetOldEncryptedValue(DataSave);
            // 初期値
            if (Mission2Flag == 0)
            {
                if (SaveDataManager.GetInt(DataSave, 0) != 0)
                {
                    Mission2Flag = SaveDataManager.GetInt(DataSave, 0);

                }
                else
                {
                    Mission2Flag = 0;
                }
            }
        }
        #endregion
        #region　ミッション3用（判定終了時にステータスを格納）
        {
            DataSave = myencrypt.MyEncryption("Stage" + StageNumber + "Mission3Clear");
            Mission3Flag = GetOldEncryptedValue(DataSave);
            // 初期値
            if (Mission3Flag == 0)
            {
                if (SaveDataManager.GetInt(DataSave, 0) != 0)
                {
                    Mission3Flag = SaveDataManager.GetInt(DataSave, 0);
                }
                else
                {
                    Mission3Flag = 0;
                }
            }
        }
        #endregion
        //比較して処理するのに必要なプレイ前の状態を格納する
        Mission1FirstFlag = Mission1Flag;
        // The coroutine overwrites the mission flags while these keep the loaded values, so
        // comparing each pair shows a mission cleared during this play.
        Mission2FirstFlag = Mission2Flag;
        Mission3FirstFlag = Mission3Flag;

        #region　猫の出現データ取得
        DataSave = myencrypt.MyEncryption("CatsType");
        // A stored 0 and a missing key both give type 0.
        if (0 != SaveDataManager.GetInt(DataSave, 0))
        {
            CatsType = SaveDataManager.GetInt(DataSave, 0);
        }//初期値
        else
        {
            CatsType = 0;
        }
        #endregion
    }

    // PlayerPrefsに記録されている暗号化済みの文字列を平文（暗号化されていない文字列）に変換して返す。
    private int GetOldEncryptedValue(string dataSaveKey)
    {
        // Returns 0 when the key is absent, when the decrypted text is null, "0" or empty, or when
        // decryption or parsing throws.
        int tempValue = 0;

        // PlayerPrefsに記録されているか
        if (!PlayerPrefs.HasKey(dataSaveKey)) return 0;

        try
        {
            // MyDecryption is run on the same stored string up to three times, here and below.
            if ((myencrypt.MyDecryption(PlayerPrefs.GetString(dataSaveKey)) != null) && myencrypt.MyDecryption(PlayerPrefs.GetString(dataSaveKey)) != "0") // 復号化して値が0じゃない場合
            {
                string sValue = myencrypt.MyDecryption(PlayerPrefs.GetString(dataSaveKey));
                // 回数記録取得
                if (sValue != string.Empty) // データがカラじゃない場合
                {
                    // Example: the decrypted text "12" gives 12, which is copied and returned;
                    // "abc" makes int.Parse throw, and the catch returns 0.
                    tempValue = int.Parse(sValue);
                    if (tempValue != 0) // 記録がちゃんとしてる場合
                    {
                        // Only nonzero values are copied, and they are saved at once. This first
                        // SetInt deletes the PlayerPrefs entry, so later loads read the copy.
                        SaveDataManager.SetInt(dataSaveKey, tempValue);
                        SaveDataManager.Save();

                    }
                }
                else
                {
                    tempValue = 0;

                }
            }
        }

        catch (System.Exception)
        {
            // 変換に失敗したら0にする
            tempValue = 0;
        }

        return tempValue;
    }
    // Use this for initialization
    void Start () {
        #region コイン取得フラグ
        // The coin flags start false on each scene load, and Coin sets and clears them.
        Coin1Flag = false;
        Coin2Flag = false;
        Coin3Flag = false;
        #endregion

        // Lets the goal branch in Update run only once per scene.
        FirstFlag = true;

        #region ゴールフラグ
        GoalCatType = 0;
        GoalCatFirstFlag = true;
        LastGoalFlag = false;
        #endregion
        // Scene1のスクリプト取得
        scene1 = GetComponent<Scene1>();
    }
	
	// Update is called once per frame
	void Update () {
		
        //ステージクリア!
        if(scene1.GoalFlag == true && FirstFlag == true)
        {
            // Cleared first so the count is not raised again in the next frame while GoalFlag
            // stays true.
            FirstFlag = false;
            //ミッションスタート。
            // プレイ回数を＋１してあとは記録の保存
            StagePlayCount++;
            // １００００回を上限とする
            if (StagePlayCount > 10000)
            {
                // Example: a count of 10000 becomes 10001 and is held at 10000.
                StagePlayCount = 10000;
            }
            DataSave = myencrypt.MyEncryption("Stage" + StageNumber + "Clear");
            //回数情報をセーブ
            SaveDataManager.SetInt(DataSave, StagePlayCount);

            // Started by name, so this string must stay equal to the coroutine's method name.
            StartCoroutine("Mission");

        }
        //ラストゴール判定させて最後にゴールした猫のタイプの情報を格納できるのが次のステージに引き継がれる猫のタイプ
        if (LastGoalFlag == true && GoalCatFirstFlag == true)
        {
            DataSave = myencrypt.MyEncryption("CatsType");
            SaveDataManager.SetInt(DataSave, GoalCatType);
            // Saved once per scene; a later change of GoalCatType is not written.
            GoalCatFirstFlag = false;
        }
    }
    //ミッションの達成判定を行い保存する
    private IEnumerator Mission()
    {
        // Reset on each run so that all three missions are judged in order.
        MissionCount = 0;
           while (MissionCount<3)
            {
            if (MissionCount == 0)
            {
                NowColumn = "Stage" + StageNumber + "Mission1Clear";
                MissionFlag = Mission1Flag;
                State = Mission1ContentType;
            }

            else if (MissionCount == 1)
            {
                NowColumn = "Stage" + StageNumber + "Mission2Clear";
                MissionFlag = Mission2Flag;
                State = Mission2ContentType;
            }

            else
            {
                NowColumn = "Stage" + StageNumber + "Mission3Clear";
                MissionFlag = Mission3Flag;
                State = Mission3ContentType;
            }
            // A mission already saved as 1 skips judging and is written back as 1, so a clear is
            // never lost; any other saved value is judged anew.
            if (MissionFlag != 1)
            {
                // Types 1 to 3 allow at most 0, 1 or 2 deaths. Types 4 and 5 need GoalPlayerNumber
                // to be at least CatsAliveJudgeNumber or CatsAliveJudgeNumber2. Type 6 needs all
                // three coin flags. Example: DethCount 1 fails type 1 and passes types 2 and 3.
                switch (State)
                {

                    //ノーデスクリア
                    case 1:
                        // 下でカウントしているscene1で死んだ数　０のとき　
                        if (scene1.DethCount == 0)
                        {
                            // 1だぜこれでミッションクリア
                            MissionFlag = 1;
                        }
                        else
                        {
                            MissionFlag = 0;
                        }
                        break;
                    //ノーデス2回
                    case 2:
                        // 下でカウントしているscene1で死んだ数　１回以下のとき　
                        if (scene1.DethCount <= 1)
                        {
                            // 1だぜこれでミッションクリア
                            MissionFlag = 1;
                        }
                        else
                        {
                            MissionFlag = 0;
                        }
                        break;
                    //ノーデス3回
                    case 3:
                        // 下でカウントしているscene1で死んだ数　２回以下のとき　
                        if (scene1.DethCount <= 2)
                        {
                            // 1だぜこれでミッションクリア
                            MissionFlag = 1;
                        }
                        else
                        {
                            MissionFlag = 0;
                        }
                        break;
                    //ゴール猫３匹以上
                    case 4:
                        //ゴールした猫の数が指定数以上
                        if(scene1.GoalPlayerNumber >= CatsAliveJudgeNumber)
                        {
                            // 1だぜこれでミッションクリア
                            MissionFlag = 1;
                        }
                        else
                        {
                            MissionFlag = 0;
                        }
                        break;
                    //ゴール猫2匹以上
                    case 5:
                        //ゴールした猫の数が指定数以上
                        if (scene1.GoalPlayerNumber >= CatsAliveJudgeNumber2)
                        {
                            // 1だぜこれでミッションクリア
                            MissionFlag = 1;
                        }
                        else
                        {
                            MissionFlag = 0;
                        }
                        break;
                    //コイン3枚
                    case 6:
                        //コインを3枚とも取得している
                        if(Coin1Flag == true && Coin2Flag == true && Coin3Flag == true)
                        {
                            // 1だぜこれでミッションクリア
                            MissionFlag = 1;
                        }
                        else
                        {
                            MissionFlag = 0;
                        }
                        break;
                    default:
                        // Unknown content types, including 0, count as not cleared.
                        MissionFlag = 0;
                        break;

                }
                
            }
            if(MissionCount == 0)
            {
                Mission1Flag = MissionFlag;



            }
            else if(MissionCount == 1)
            {
                Mission2Flag = MissionFlag;
                
            }
            else if(MissionCount == 2)
            {
                Mission3Flag = MissionFlag;
                
            }
            //ミッションの状態を一回クリアのデータセーブ用に格納しとくぜ
            DataSave = myencrypt.MyEncryption(NowColumn);
            // The key is rebuilt from NowColumn, so each mission writes under its own name.
            SaveDataManager.SetInt(DataSave, MissionFlag);
            // Waits one frame per mission, so judging spans three frames and reads Scene1's counts
            // in each of them.
            yield return 0;
            MissionCount++;
            }

    }
    
}
