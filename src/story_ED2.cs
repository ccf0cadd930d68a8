/*
 * Second step of the chained sequence. Once FinishFlag is set, it dims "black1" to 0.4 alpha and
 * snaps this object visible. complete then destroys the object "1", turns on this object's
 * Animator and sets FinishFlag on story_ED3 of the object "3".
 */
using UnityEngine;

public class story_ED2 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    private GameObject black;
    
    public GameObject ed_one;
    public GameObject ed_one_finish;
    public GameObject ed_three;
    public float t;



    // Use this for initialization
    void Start () {
        black = GameObject.Find ("black1");
        ed_one = GameObject.Find ("1");
        ed_one_finish = ed_one.transform.FindChild ("10006").gameObject;
        ed_three = GameObject.Find ("3");
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
        iTween.FadeTo (black, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        Destroy (ed_one);
        Resources.UnloadUnusedAssets ();
        iTween.Stop(this.gameObject);
        FinishFlag = false;
        
        this.GetComponent<Animator> ().enabled = true;
        
        ed_three.transform.GetComponent<story_ED3> ().FinishFlag = true;
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                // Times count from the first flagged frame: black1 fades from 0.65 s to 2.2 s,
                // while this object reaches alpha 1 at 1.26 s and calls complete. complete stops
                // only this object's tween, so black1 keeps fading.
                iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 1.55f, "delay", 0.65f, "easeType", "easeOutCubic"));
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "delay", 1.25f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }
            
            t += Time.deltaTime;
            
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    // A click after 0.3 s of flagged time ends both fades in 0.01 s. It also
                    // freezes "1" by disabling its Animator and showing its child "10006".
                    iTween.Stop(this.gameObject);
                    iTween.Stop(black);
                    iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 0.01f, "easeType", "easeOutCubic"));
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                    ed_one.GetComponent<Animator>().enabled = false;
                    ed_one_finish.renderer.enabled = true;
                }
            }
        }
    }
}
