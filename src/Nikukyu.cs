/*
 * While visible, plays the "nikukyu" sound and grows by 0.4 on a press over the sprite, then
 * returns to its starting scale on a mouse release.
 */
using UnityEngine;
public class Nikukyu : MonoBehaviour {

	public float InitialSizeX;
	public float InitialSizeY;
	public float InitialSizeZ;
	// Use this for initialization
	void Start () {
	
		InitialSizeX = transform.localScale.x;
		InitialSizeY = transform.localScale.y;
		InitialSizeZ = transform.localScale.z;
	}
	
	// Update is called once per frame
	void Update () {

		// Checked every frame regardless of where the pointer is, so a release anywhere restores
		// the scale.
		if (Input.GetMouseButtonUp (0)) {
			transform.localScale = new Vector3(InitialSizeX,InitialSizeY,InitialSizeZ);
		}

	
	}
	void OnMouseOver(){
		if(Input.touchCount >1){return;}

		if (renderer.enabled == true) {
						if (Input.GetMouseButtonDown (0)) {
							AudioManager.Instance.PlaySE ("nikukyu");
						}
			if (Input.GetMouseButtonDown (0)) {
				transform.localScale = new Vector3 (transform.localScale.x + 0.4F, transform.localScale.y + 0.4F,transform.localScale.y + 0.4F);		
			}
				}






	}






}
