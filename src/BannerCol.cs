using UnityEngine;

public class BannerCol : MonoBehaviour {

	public float debug;

	// Use this for initialization
	void Start () {
		// Depth 0.1 places it just in front of the camera.
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0, 0.1f)); // 下中央
		// Raised 0.8 units above the bottom edge.
		transform.position = new Vector3(transform.position.x,transform.position.y + 0.8f,transform.position.z);
	}
	// Update is called once per frame
	void Update () {
	}
}
