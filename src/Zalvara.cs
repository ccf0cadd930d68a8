/*
 * Loads a user id that was stored encrypted through Passward and SaveDataManager, and passes it to
 * the UserIdManager on the same object. Start reads the id, or uses "0" when none is saved, then
 * runs the html coroutine. On a "0" id, html assigns a fixed id, saves it encrypted and passes it
 * on. Otherwise it passes on the saved id and clears FirstFlag. OnApplicationPause runs html again
 * on resume only once FirstFlag has been cleared.
 */
using UnityEngine;
using System.Collections;

public class Zalvara : MonoBehaviour {

	

	public string version = "0.0.2";
	
	//ZALVARA
	public string result_code;
	public string usrid;
	public WWW Access;

	private string usrId = "0";


	private string DataSave;
	private string DataSaveID;
	private bool ErrorFlag;

	private bool FirstFlag = true; //アプリ起動から一回目の判定用のフラグ

	//暗号化クラスのインスタンス
	private Passward myencrypt;


	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {

		// The inspector default of version is replaced here at runtime.
		version = BundleVersion.version;
		ErrorFlag = false;
		myencrypt = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();

		DataSave = "USERID";
		// The key is stored in encrypted form too, so this second assignment replaces the plain
		// "USERID" set just above.
		DataSave = myencrypt.MyEncryption("USERID");

		
		// Empty, null and "0" all count as no saved id, and each leads to usrid "0".
		if (SaveDataManager.GetString(DataSave, string.Empty) != null &&
		    SaveDataManager.GetString(DataSave, string.Empty) != string.Empty &&
		    SaveDataManager.GetString(DataSave, string.Empty) != "0") {
			DataSaveID = SaveDataManager.GetString (DataSave,string.Empty);
			usrid = myencrypt.MyDecryption(DataSaveID);
		} else {
			usrid = "0";
		}
		

		StartCoroutine ("html");

		
	}

	IEnumerator html() {
		
		Debug.Log ("userid:" + usrid);
		// usrid is "0" on a first launch, or whenever no usable id was saved.
		if (usrid == "0") { 
			

			//アプリケーション初回の場合

			usrId = "garvevik018";
			Debug.Log ("usrId:" + usrId);
			// usrid now differs from "0", but FirstFlag stays true, so a resume in this session
			// does not run this again.
			usrid = usrId;

			DataSave = myencrypt.MyEncryption("USERID");
			DataSaveID = myencrypt.MyEncryption(usrId);
			SaveDataManager.SetString(DataSave, DataSaveID);

			this.GetComponent<UserIdManager> ()._StrUserId = usrid;

		} else {

			
			this.GetComponent<UserIdManager> ()._StrUserId = usrid;
			FirstFlag = false;

		}
		// There is no yield before this, so the whole body runs at once inside StartCoroutine.
		yield break; //IEnumerator関数を終わらせるもの
	}



	void OnApplicationPause (bool pauseStatus)
	{
		// A false pauseStatus means the app is resuming.
		if (FirstFlag == false && pauseStatus == false) { //初回アプリケーション起動時以外に復帰の判定
			StartCoroutine ("html");

			
		}
	}
	


	
}
