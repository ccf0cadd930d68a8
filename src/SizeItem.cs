/*
 * Pickup that, when a Child_Player enters, hides itself and its Col child, plays a sound, and over
 * three frames grows (BigItem) or shrinks (SmallItem) every Player. It comes back once Scene1
 * reports a death.
 */
using UnityEngine;
using System.Collections;

public class SizeItem : MonoBehaviour {

	private GameObject[] Players;
	public bool Collision_Frag;
	private GameObject Col;
	public GameObject Camera;
    private int i;
	Scene1 scene1;
	// Use this for initialization
	void Start () {
		i = 0;
		Collision_Frag = false;
		this.collider2D.isTrigger = true;
		Players = GameObject.FindGameObjectsWithTag("Player");
		Col = transform.FindChild ("Col").gameObject;
		Camera = GameObject.FindWithTag ("MainCamera");
		scene1 = Camera.GetComponent<Scene1> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Re-arms the item after a death so it can be picked up again in the next life.
		if (Collision_Frag && scene1.DeadFlag) {
			Col.gameObject.SetActive(true);
			Collision_Frag = false;
            this.renderer.enabled = true;
			this.collider2D.enabled = true;
		}
	}

	void OnTriggerEnter2D (Collider2D collision) {
		// Collision_Frag blocks a second pickup until that reset.
		if (Collision_Frag == false) {
			//大きくなるアイテムの場合大きくなる
			if (collision.gameObject.tag == "Child_Player" && this.gameObject.tag == "BigItem") {
                Col.gameObject.SetActive(false);
                AudioManager.Instance.PlaySE("Big");
                Collision_Frag = true;
				this.renderer.enabled = false;
				this.collider2D.enabled = false;
				StartCoroutine ("Big");
			}
			//小さくなるアイテムの場合小さくなる
			else if (collision.gameObject.tag == "Child_Player" && this.gameObject.tag == "SmallItem") {
                Col.gameObject.SetActive(false);
                AudioManager.Instance.PlaySE("Small");
                Collision_Frag = true;
				this.renderer.enabled = false;
				this.collider2D.enabled = false;
				StartCoroutine ("Small");
			}
		}
	}

	/// <summary>
	/// In each of three frames every cat moves up 0.08 and gains 0.1 scale, 0.08 mass and 0.17
	/// RollingSizeRatio, so scale 1 ends at 1.3. Scale is capped at 2, but mass and ratio keep
	/// rising.
	/// </summary>
	IEnumerator Big () {
		i = 0;
		while (i < 3) {
			foreach (GameObject player in Players) {
				player.transform.position = new Vector3 (player.transform.position.x,player.transform.position.y + 0.08f,player.transform.position.z);
				player.transform.localScale = new Vector3(player.transform.localScale.x + 0.1f,player.transform.localScale.y + 0.1f,player.transform.localScale.z + 0.1f);
                player.rigidbody2D.mass = player.rigidbody2D.mass + 0.08f;
				
				if (player.transform.localScale.x >= 2) {
					player.transform.localScale = new Vector3 (2, 2, 2);
				}
				player.GetComponent<Player_A> ().RollingSizeRatio += 0.17f;
			}
			// Waits one frame, spreading the change over three frames.
			yield return 0;
			++i;
		}
	}

	/// <summary>
	/// Shrinks only cats still above scale 0.6, by 0.1 per frame for three frames, so 1.0 ends at
	/// 0.7. The 0.02 lift and the mass and ratio changes apply only to those cats.
	/// </summary>
	IEnumerator Small () {
		i = 0;
		while (i < 3) {
			foreach (GameObject player in Players) {
				if (player.transform.localScale.x > 0.6f) {
					player.transform.position = new Vector3 (player.transform.position.x,player.transform.position.y + 0.02f,player.transform.position.z);
					player.transform.localScale = new Vector3 (player.transform.localScale.x - 0.1f, player.transform.localScale.y - 0.1f, player.transform.localScale.z - 0.1f);
                    player.rigidbody2D.mass = player.rigidbody2D.mass - 0.08f;
					player.GetComponent<Player_A> ().RollingSizeRatio += -0.17f;
				}
			}
			yield return 0;
			++i;
		}
	}
}
