/*
 * Third step of the chain, built like story_ED2 but one object further along. It dims "black2",
 * reveals itself, and in complete destroys the object "2", enables its own Animator and sets
 * FinishFlag on story_ED4 of the object "4". Start resolves every reference by name and hides this
 * object and black2 at once with zero-time fades.
 */
using UnityEngine;

public class story_ED3 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    private GameObject black;
    
    public GameObject ed_two;
    public GameObject ed_two_finish;
    public GameObject ed_four;
    public float t;



    // Use this for initialization
    void Start () {
        black = GameObject.Find ("black2");
        ed_two = GameObject.Find ("2");
        ed_two_finish = ed_two.transform.FindChild ("20006").gameObject;
        ed_four = GameObject.Find ("4");
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
        iTween.FadeTo (black, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        Destroy (ed_two);
        Resources.UnloadUnusedAssets ();
        iTween.Stop(this.gameObject);
        FinishFlag = false;
        
        this.GetComponent<Animator> ().enabled = true;
        
        ed_four.transform.GetComponent<story_ED4> ().FinishFlag = true;
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                // Times count from the first flagged frame: black2 fades from 1.35 s to 2.9 s.
                // This object is fully visible at 1.96 s, when complete fires and destroys "2"
                // while black2 is still fading.
                iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 1.55f, "delay", 1.35f, "easeType", "easeOutCubic"));
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "delay", 1.95f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }
            
            t += Time.deltaTime;
            
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    // Skipping stops both tweens and brings both to their end values in 0.01 s.
                    iTween.Stop(this.gameObject);
                    iTween.Stop(black);
                    iTween.FadeTo (black, iTween.Hash ("alpha", 0.4f, "time", 0.01f, "easeType", "easeOutCubic"));
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "easeType", "easeOutCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                    ed_two.GetComponent<Animator>().enabled = false;
                    ed_two_finish.renderer.enabled = true;
                }
            }
        }
    }
}
