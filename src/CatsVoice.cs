/*
 * Lets the player choose a cat. On start it sets the breed flag for CatType on the parent's
 * Animator. On release under the pointer it resets the flags of every "Duplicate"-tagged cat, sets
 * the parent's flags, saves CatType under an encrypted key and plays a sound.
 */
using UnityEngine;

public class CatsVoice : MonoBehaviour {
	public int				CatType;

	private GameObject[]	Duplicates;
	private GameObject 		Parent;

	private int 			CatsTouchFlag;
	private GooglePlay 		googleplay;

	private string			DataSave;
	private Passward		myencrypt;

	void Start () {
		myencrypt		= GameObject.FindWithTag ("EncryptManager").GetComponent<Passward> ();
		Duplicates 		= GameObject.FindGameObjectsWithTag ("Duplicate");
		Parent = transform.parent.gameObject;
		// Halved on every Start, so the scene scale must be twice the displayed size.
		transform.localScale = transform.localScale / 2;

		// Values 0 to 5 each set one breed flag; any other value sets none.
		if (CatType == 0){
			Parent.GetComponent<Animator>().SetBool ("MikeFlag", true);
		}else if (CatType == 1){
			Parent.GetComponent<Animator>().SetBool ("ScottishFlag", true);
		}else if (CatType == 2){
			Parent.GetComponent<Animator>().SetBool ("AmerikanFlag", true);
		}else if (CatType == 3){
			Parent.GetComponent<Animator>().SetBool ("MuncikinFlag", true);
		}else if (CatType == 4){
			Parent.GetComponent<Animator>().SetBool ("PersianFlag", true);
		}else if (CatType == 5){
			Parent.GetComponent<Animator>().SetBool ("RussianFlag", true);
		}

		googleplay = GameObject.FindWithTag("GameService").GetComponent<GooglePlay> ();
	}
	void Update () {
	}

	void OnMouseOver(){
		if (Input.touchCount > 1) 
			return;

		if (Input.GetMouseButtonUp (0)) {
			// The parent's flags are set inside the loop, so they end up on even if the parent is
			// a duplicate, but stay unset when no duplicates exist.
			foreach (GameObject cat in Duplicates) {
				cat.GetComponent<Animator>().SetBool ("SleepFlag", false);
				cat.GetComponent<Animator>().SetBool ("AnimationStartFlag", false);
				Parent.GetComponent<Animator>().SetBool ("AnimationStartFlag", true);
				Parent.GetComponent<Animator>().SetBool ("SleepFlag", true);
			}
			// Readers must encrypt "CatsType" the same way to find this value.
			DataSave	= myencrypt.MyEncryption ("CatsType");
			SaveDataManager.SetInt(DataSave, CatType);
			googleplay.StageSelectTouch();
			AudioManager.Instance.PlaySE("neko07");
		}
	}
}
