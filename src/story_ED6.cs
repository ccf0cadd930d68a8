/*
 * Final step handled in these files. Once FinishFlag is set, it dims "black5" and slowly fades
 * this object in. complete then sets FinishFlag on the story_ED7 component of the object named
 * "owari". Its complete neither destroys the previous object nor enables an Animator, and Start
 * must find "5" and its child "50006".
 */
using UnityEngine;

public class story_ED6 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    private GameObject black;
    public GameObject ed_five;
    public GameObject ed_five_finish;
    public GameObject ed_seven;
    public float t;
    
    // Use this for initialization
    void Start () {
        black = GameObject.Find ("black5");
        ed_five = GameObject.Find ("5");
        ed_five_finish = ed_five.transform.FindChild ("50006").gameObject;
        ed_seven = GameObject.Find ("owari");
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
        iTween.FadeTo (black, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        iTween.Stop(this.gameObject);
        FinishFlag = false;

        ed_seven.transform.GetComponent<story_ED7> ().FinishFlag = true;
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 1.55f, "delay", 2.75f, "easeType", "easeOutCubic"));
                // Unlike story_ED2 to story_ED5, this fade has real length. With a 3.35 s delay
                // and 2.25 s of easeInCubic, full alpha and complete arrive at 5.6 s, while black5
                // ends earlier at 4.3 s.
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 2.25f, "delay", 3.35f, "easeType", "easeInCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }
            
            t += Time.deltaTime;
            
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    // A click after 0.3 s cuts the remaining wait to about 0.01 s and freezes "5"
                    // on its child "50006".
                    iTween.Stop(this.gameObject);
                    iTween.Stop(black);
                    iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 0.01f, "easeType", "easeOutCubic"));
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                    ed_five.GetComponent<Animator>().enabled = false;
                    ed_five_finish.renderer.enabled = true;
                }
            }
        }
    }
}
