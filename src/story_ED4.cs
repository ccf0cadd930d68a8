/*
 * Fourth step of the chain. Once FinishFlag is set, it dims "black3" to 0.4 and then shows this
 * object. complete destroys the object "3", turns on this object's Animator and sets FinishFlag on
 * story_ED5 of the object "5". Start reads the transform of "3" straight away, so that object must
 * exist when this script starts.
 */
using UnityEngine;

public class story_ED4 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    private GameObject black;
    public GameObject ed_three;
    public GameObject ed_three_finish;
    public GameObject ed_five;
    public float t;



    // Use this for initialization
    void Start () {
        black = GameObject.Find ("black3");
        ed_three = GameObject.Find ("3");
        ed_three_finish = ed_three.transform.FindChild ("30006").gameObject;
        ed_five = GameObject.Find ("5");
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
        iTween.FadeTo (black, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        Destroy (ed_three);
        Resources.UnloadUnusedAssets ();
        iTween.Stop(this.gameObject);
        FinishFlag = false;
        
        this.GetComponent<Animator> ().enabled = true;

        ed_five.transform.GetComponent<story_ED5> ().FinishFlag = true;
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 1.55f, "delay", 1.95f, "easeType", "easeOutCubic"));
                // This object appears at 3.26 s, while black3, which starts at 1.95 s, is still
                // partway through its fade that ends at 3.5 s.
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "delay", 3.25f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }
            
            t += Time.deltaTime;
            
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    iTween.Stop(this.gameObject);
                    iTween.Stop(black);
                    iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 0.01f, "easeType", "easeOutCubic"));
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                    // Disabling the Animator on "3" and enabling the renderer of its child "30006"
                    // holds that object still until complete destroys it about 0.01 s later.
                    ed_three.GetComponent<Animator>().enabled = false;
                    ed_three_finish.renderer.enabled = true;
                }
            }
        }
    }
}
