using UnityEngine;

/// <summary>
/// 雲を止めることなく動かしたうえで、
/// 画面内に見えない状態になったら次位置に移動させるもの
/// </summary>
public class Cloud : MonoBehaviour {
    // 移動速度
    public float Speed;

    private GameObject Camera;
	
	// Use this for initialization
	void Start () {
        Camera = GameObject.FindWithTag("MainCamera");

    }
	
	// Update is called once per frame
	void Update () {
        // Speed is in units per frame.
        transform.position = new Vector3(transform.position.x + Speed, transform.position.y, transform.position.z);
    }

    private void OnBecameInvisible()
    {
        // Only clouds that leave past the left edge of the view wrap round, to 25.2 units right of
        // the camera.
        if (transform.position.x < Camera.transform.position.x)
        {
            transform.position = new Vector3(Camera.transform.position.x + 25.2f, transform.position.y, transform.position.z);
        }
    }
}
