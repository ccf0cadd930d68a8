using UnityEngine;

/// <summary>
/// 複製ギミックのジャンプ開始位置にプレイヤーが触れたかを判定するもの
/// </summary>
public class DuplicateCol : MonoBehaviour
{

    // 当たり判定生きてるか確認するもの
    public bool CollisionFlag;

    public bool FirstFlag;

    // Use this for initialization
    void Start()
    {
        // 何度も通り抜けれるように
        GetComponent<Collider2D>().isTrigger = true;
        // 1回場外に出たかどうか
        CollisionFlag = false;
        FirstFlag = true;
    }
    


    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the first child-player touch is recorded. Duplicate clears CollisionFlag after
        // spawning and restores FirstFlag only on respawn.
        if(FirstFlag == true)
        {
            if(CollisionFlag == false && collision.gameObject.tag == "Child_Player")
            {
                FirstFlag = false;
                CollisionFlag = true;
            }
        }
    }
}
