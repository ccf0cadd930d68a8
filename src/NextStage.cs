/*
 * A clickable button that loads the next stage scene, swapping between a normal child sprite and a
 * highlighted one while the pointer hovers. Hover and click are ignored until 0.2 seconds of
 * updates have passed, after which a mouse-button release over the object plays a sound, hides an
 * ad and loads the scene.
 */
using UnityEngine;

public class NextStage : MonoBehaviour {

    //通常、点滅時オブジェクト
    GameObject NonPush;
    GameObject Push;

    GameObject Pose;
    int NextStageNumber;
    GameObject Camera;
    /// <summary>
    /// Accumulates seconds since Start and wraps to 0 after 100; StartFlag stays true once set, so
    /// the wrap never re-locks the button.
    /// </summary>
    float t1;
    bool StartFlag;
    //１フレーム間当たり判定を行わないようにする変数
    bool ColFlag;

    // Use this for initialization
    void Awake()
    {
        //子オブジェクト取得
        NonPush = transform.FindChild("NonPush").gameObject;
        Push = transform.FindChild("Push").gameObject;

        //スタート時は点滅時オブジェクトを非表示にする
        Push.GetComponent<Renderer>().enabled = false;
        NonPush.GetComponent<Renderer>().enabled = true;

        Camera = GameObject.FindWithTag("MainCamera");
    }

    void Start()
    {
        StartFlag = false;
        ColFlag = false;
        t1 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        t1 += Time.deltaTime;
        if (!StartFlag)
        {
            // Forces the highlight off each frame until input is enabled.
            Push.GetComponent<Renderer>().enabled = false;
        }
        if (t1 >= 0.2f)
        {
            StartFlag = true;
        }
        if (t1 > 100)
        {
            t1 = 0;
        }
        NonPush.GetComponent<Renderer>().enabled = true;
    }

    void OnMouseEnter()
    {
        if (StartFlag)
        {
            Push.GetComponent<Renderer>().enabled = true;
        }
    }

    void OnMouseExit()
    {
        if (StartFlag)
        {
            Push.GetComponent<Renderer>().enabled = false;
        }
    }

    void OnMouseOver()
    {
        // Two or more simultaneous touches are ignored.
        if (Input.touchCount > 1)
        {
            return;
        }

        //MouseButtonUpに変更したため、ボタンを押しててもスルーしないようになった
        if (StartFlag && !ColFlag && Input.GetMouseButtonUp(0))
        {
            ColFlag = true;

            // The next scene name is built from the camera's MISSION stage number plus one, so
            // stage 3 loads "Stage4"; that scene must exist.
            NextStageNumber = Camera.GetComponent<MISSION>().StageNumber + 1;
            AudioManager.Instance.PlaySE("NextStage");
            OmotenashiManager.instance.HideAd();
            Application.LoadLevel("Stage" + NextStageNumber);
            Push.GetComponent<Renderer>().enabled = false;
        }
    }
}
