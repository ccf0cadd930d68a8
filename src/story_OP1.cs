using UnityEngine;

/// <summary>
/// The opening ("op1"). CameraSizeChangeOP sets FinishFlag once its fade from black is done;
/// complete() saves the opening as seen and goes on to StageSelect.
/// </summary>
public class story_OP1 : MonoBehaviour {
    public bool FinishFlag = false;
    public bool FirstFlag = false;
    private Passward myencrypt;
    public float t;

    // Use this for initialization
    void Start () {
        myencrypt = GameObject.FindWithTag ("EncryptManager").GetComponent<Passward> ();
        // Hidden until FinishFlag starts its fade-in.
        iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 0, "time", 0f));
    }

    public void complete(){
        iTween.Stop(this.gameObject);
        FinishFlag = false;

        // CameraMove and StageStory read this key: the title then goes to StageSelect, and the
        // opening replay button opens.
        SaveDataManager.SetInt (myencrypt.MyEncryption ("OpeningClear"), 1);
        SaveDataManager.Save ();
        Application.LoadLevel ("StageSelect");
    }

    void Update ()
    {
        if(FinishFlag){
            if(FirstFlag == false){
                iTween.Stop(this.gameObject);
                iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 1f, "easeType", "easeInCubic", "oncomplete", "complete", "oncompletetarget", this.gameObject));
                FirstFlag = true;
            }

            t += Time.deltaTime;

            // The 0.3 s guard keeps an early click from skipping at once.
            if (t>0.3f){
                if(Input.GetMouseButtonDown(0)){
                    iTween.Stop(this.gameObject);
                    // A click cuts the fade to 0.01 s and still calls complete().
                    iTween.FadeTo (this.gameObject, iTween.Hash ("alpha", 1f, "time", 0.01f, "oncomplete", "complete", "oncompletetarget", this.gameObject));
                }
            }
        }
    }
}
