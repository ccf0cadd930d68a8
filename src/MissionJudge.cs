/*
 * Shows a stage-select clear mark only if its parent's StageSelect reports mission MissionNumber
 * (1 to 3) as cleared.
 */
using UnityEngine;
public class MissionJudge : MonoBehaviour {

	public int MissionNumber;
	private GameObject parent;
	private bool FirstFlag;
	// Use this for initialization
	void Start () {
		FirstFlag = false;
		parent=transform.parent.gameObject;
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Checked once, on the first Update rather than in Start; later changes to the mclear
		// values are not picked up.
		if (FirstFlag == false) {
			FirstFlag=true;
			if (MissionNumber == 1 && parent.GetComponent <StageSelect> ().mclear1 == 1) {
			renderer.enabled = true;
			}
			if (MissionNumber == 2 && parent.GetComponent <StageSelect> ().mclear2 == 1) {
			renderer.enabled = true;
			}
			if (MissionNumber == 3 && parent.GetComponent <StageSelect> ().mclear3 == 1) {
			renderer.enabled = true;
			}
		}
	}


}
