using UnityEngine;

public class PerfectSound : MonoBehaviour {

	// Use this for initialization
    void Start()
    {

	}
	
	// Update is called once per frame
    void Update()
    {

	}

    /// <summary>
    /// Plays the "Perfect" sound effect whenever called.
    /// </summary>
    public void SoundOn()
    {
        AudioManager.Instance.PlaySE("Perfect");
    }
}
