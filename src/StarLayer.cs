using UnityEngine;

public class StarLayer : MonoBehaviour {
		GameObject Camera;
		// Use this for initialization
		void Start () {
				Camera = GameObject.FindWithTag ("MainCamera");
				// The star shows only when all three mission flags equal 1, and is drawn at
				// sorting order 15 above the other layers.
				if(Camera.GetComponent<MISSION>().Mission1Flag==1&&Camera.GetComponent<MISSION>().Mission2Flag==1&&Camera.GetComponent<MISSION>().Mission3Flag==1)
				{
						renderer.enabled=true;
						renderer.sortingOrder =15;
				}else{
						renderer.enabled =false;
				}
		}
	
		// Update is called once per frame
		void Update () {
	
		}
}
