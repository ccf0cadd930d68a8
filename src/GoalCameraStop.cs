using UnityEngine;

/// <summary>
/// ゴールするとカメラが止まるようにするためのもの
/// </summary>
public class GoalCameraStop : MonoBehaviour
{
    GameObject Camera;

    // Use this for initialization
    void Start()
    {
        Camera = GameObject.FindWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 指定した位置に子プレイヤーが触ったら
    /// </summary>
    /// <param name="collision">当たったプレイヤー</param>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Child_Player")
        {
            // This fires on every child-player entry. MISSION acts only on the first because of
            // its own FirstFlag.
            Camera.GetComponent<Scene1>().GoalFlag = true;
        }

    }


}
