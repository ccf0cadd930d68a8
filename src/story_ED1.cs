/*
 * Fades this object in as one step of a chained sequence and then hands control on. Start hides
 * it, and Update runs the fade once FinishFlag is set. iTween's oncomplete callback then calls
 * complete, which sets FinishFlag on the story_ED2 component of the object named "2".
 */
using UnityEngine;

public class story_ED1 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    public GameObject ed_two;
    public float t;



    // Use this for initialization
    void Start () {
        ed_two = GameObject.Find ("2");
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0.01f));
    }

    public void complete(){
        iTween.Stop(this.gameObject);
        FinishFlag = false;

        ed_two.transform.GetComponent<story_ED2> ().FinishFlag = true;
    }

    void Update ()
    {
        if(FinishFlag){
            // FirstFlag stops the tween from restarting every frame. complete clears FinishFlag
            // but leaves FirstFlag set, so a later flag does not start this fade again.
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 1f, "easeType", "easeInCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }
            
            t += Time.deltaTime;
            
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    iTween.Stop(this.gameObject);
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "oncomplete", "complete", "oncompletetarget", this.gameObject));
                    
                }
            }
        }
    }
}
