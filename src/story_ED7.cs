using UnityEngine;

/// <summary>
/// The last step of the ending ("owari"). story_ED6 sets FinishFlag; it fades in and waits for a
/// click, and complete() goes back to StageSelect.
/// </summary>
public class story_ED7 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    public float t;

    // Use this for initialization
    void Start () {
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        iTween.Stop(this.gameObject);
        FinishFlag = false;

        Application.LoadLevel ("StageSelect");
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                // No oncomplete: the end stays on screen until a click.
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 1f, "easeType", "easeInCubic"));
                FirstFlag = true;
            }

            t += Time.deltaTime;

            // The click that skipped panel 6 comes before this step's 0.3 s, so it cannot also
            // end the ending.
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    complete();
                }
            }
        }
    }
}
