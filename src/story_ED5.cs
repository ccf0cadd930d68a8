/*
 * Fifth step of the chain. Once FinishFlag is set, it dims "black4" and shows this object.
 * complete turns on this object's Animator and sets FinishFlag on story_ED6 of the object "6".
 * Unlike the earlier steps, complete destroys nothing, so after a skip the object "4" stays in the
 * scene, frozen with its child "40006" shown.
 */
using UnityEngine;

public class story_ED5 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    private GameObject black;
    public GameObject ed_four;
    public GameObject ed_four_finish;
    public GameObject ed_six;
    public float t;

    // Use this for initialization
    void Start () {
        black = GameObject.Find ("black4");
        ed_four = GameObject.Find ("4");
        ed_four_finish = ed_four.transform.FindChild ("40006").gameObject;
        ed_six = GameObject.Find ("6");
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
        iTween.FadeTo (black, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        iTween.Stop(this.gameObject);
        FinishFlag = false;
        
        this.GetComponent<Animator> ().enabled = true;
        
        ed_six.transform.GetComponent<story_ED6> ().FinishFlag = true;
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                
                iTween.Stop(this.gameObject);
                iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 1.55f, "delay", 2.15f, "easeType", "easeOutCubic"));
                // This object's 2.75 s delay ends before black4 finishes at 3.7 s (2.15 s delay
                // plus 1.55 s). So complete fires at about 2.76 s while the dimming is still
                // running.
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "delay", 2.75f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }
            
            t += Time.deltaTime;
            
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    // A click after 0.3 s of flagged time ends both fades in 0.01 s.
                    iTween.Stop(this.gameObject);
                    iTween.Stop(black);
                    iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 0.01f, "easeType", "easeOutCubic"));
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                    ed_four.GetComponent<Animator>().enabled = false;
                    ed_four_finish.renderer.enabled = true;
                }
            }
        }
    }
}
