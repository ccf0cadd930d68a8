/*
 * On-screen button that cycles the speed mode 1.05 → 1.5 → 2 → 1.05 on each mouse release over it.
 * It shows one of its three child indicators and writes the value to every Player and to Scene1.
 */
using UnityEngine;

public class SpeedUpButton : MonoBehaviour {

    GameObject[] Players;
    GameObject Camera;
    private float SpeedMode;
    private int State;
    private GameObject S1;
    private GameObject S2;
    private GameObject S3;

	// Use this for initialization
	void Start () {
        Players = GameObject.FindGameObjectsWithTag("Player");
        Camera = GameObject.FindWithTag("MainCamera");
        S1 = transform.FindChild("1").gameObject;
        S2 = transform.FindChild("2").gameObject;
        S3 = transform.FindChild("3").gameObject;
        // Picks the starting state by exact comparison with Scene1's value; if none matches, State
        // stays 0 and the indicators keep their current settings.
        if (Camera.GetComponent<Scene1>().SpeedMode == 1.05f) {
            S1.renderer.enabled = true;
            S2.renderer.enabled = false;
            S3.renderer.enabled = false;
            State = 0;
        }
        if (Camera.GetComponent<Scene1>().SpeedMode == 1.5f) {
            S1.renderer.enabled = false;
            S2.renderer.enabled = true;
            S3.renderer.enabled = false;
            State = 1;
        }
        if (Camera.GetComponent<Scene1>().SpeedMode == 2f) {
            S1.renderer.enabled = false;
            S2.renderer.enabled = false;
            S3.renderer.enabled = true;
            State = 2;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseOver() {
        // Ignored while more than one finger touches the screen.
        if (Input.touchCount > 1) {
            return;
        }
        if (Input.GetMouseButtonUp(0)) {
            // Wraps from 2 back to 0.
            State++;
            if (State >= 3) {
                State = 0;
            }
            switch (State) { 
                case 0:
                    S1.renderer.enabled = true;
                    S2.renderer.enabled = false;
                    S3.renderer.enabled = false;
                    foreach (GameObject player in Players) {
                        player.GetComponent<Player_A>().SpeedMode = 1.05f;
                    }
                    Camera.GetComponent<Scene1>().SpeedMode =  1.05f;
                    break;
                case 1:
                    S1.renderer.enabled = false;
                    S2.renderer.enabled = true;
                    S3.renderer.enabled = false;
                    foreach (GameObject player in Players) {
                        player.GetComponent<Player_A>().SpeedMode =  1.5f;
                    }
                    Camera.GetComponent<Scene1>().SpeedMode = 1.5f;
                    break;
                case 2:
                    S1.renderer.enabled = false;
                    S2.renderer.enabled = false;
                    S3.renderer.enabled = true;
                    foreach (GameObject player in Players) {
                        player.GetComponent<Player_A>().SpeedMode = 2f;
                    }
                    Camera.GetComponent<Scene1>().SpeedMode = 2f;
                    break;
            }
        }
    }
}
