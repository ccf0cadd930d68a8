using UnityEngine;

public class StampSe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called by name, likely from an animation event, to play the stamp sound.
	/// </summary>
	public void StampSE()
	{
		AudioManager.Instance.PlaySE ("Stamp");
	}
}
