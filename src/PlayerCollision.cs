/*
 * Keeps public contact flags for the player from 2D collisions, matched by tag: Floor sets ground,
 * Top sets top, Gimmick sets gimmick. Enter and Stay set a flag and Exit clears it, so while
 * another contact with that tag persists, Stay sets it again on the next physics step.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
	public bool ground;
	public bool top;
	public bool gimmick;
	public bool gimmick_up;
	public float debug;

	// Use this for initialization
	void Start ()
	{

	}

	//移動されるオブジェクトの方に記述（今回はプレイヤー）
	void FixUpdate()
	{

	}

	//当たったときの判定
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Floor") {
			ground = true;
		} 
		if (collision.gameObject.tag == "Top") {
			top = true;
		}
		
        if(collision.gameObject.tag == "Gimmick")
        {
            gimmick = true;

            // Compares the first contact point's height with the player's pivot; contact at y 1.2
            // with the player at 1.0 gives true. This is only set on Enter and is not reset on
            // Exit.
            if(collision.contacts[0].point.y > transform.position.y)
            {
                gimmick_up = true;
            }
            else
            {
                gimmick_up = false;
            }
        }
    }

    //当たっているときの判定
    void OnCollisionStay2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "Floor") {
			ground = true;
		} 
		if (collision.gameObject.tag == "Top") {
			top = true;
		}

        if (collision.gameObject.tag == "Gimmick")
        {
            gimmick = true;
        }
	}

	//離れたときの判定
	void OnCollisionExit2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Floor") {
			ground = false;
		} 
		if (collision.gameObject.tag == "Top") {
			top = false;
		}

        if (collision.gameObject.tag == "Gimmick")
        {
            gimmick = false;
        }
	}
}
