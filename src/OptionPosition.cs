using UnityEngine;

/// <summary>
/// Parents this object to the camera one unit in front, so it follows the camera.
/// </summary>
public class OptionPosition : MonoBehaviour {

	GameObject Camera;

	// Use this for initialization
	void Awake () {
		Camera = GameObject.FindWithTag ("MainCamera");
		transform.parent = Camera.transform;
		transform.position = new Vector3(Camera.transform.position.x , Camera.transform.position.y , Camera.transform.position.z + 1.0f);

	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
