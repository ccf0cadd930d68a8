using UnityEngine;

public class AudioMaker : MonoBehaviour {

	public GameObject AManager;
	public GameObject APlayer;

	// Use this for initialization
	void Start () {
	}

	void Awake () {
		//シーンが移っても消えないように
		if(GameObject.Find("AudioManager(Clone)") == null) {
			Instantiate(AManager);
		}
		if(GameObject.Find("AudioPlayer(Clone)") == null) {
			Instantiate(APlayer);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
