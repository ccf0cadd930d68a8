/*
 * Loads each stage's clear and mission results from storage into arrays indexed by stage number,
 * which child StageSelect buttons read in their Start after this Awake has run. Each value is
 * first looked up in the older PlayerPrefs format, which is migrated to SaveDataManager when it is
 * nonzero, and is otherwise read from SaveDataManager. When every mission of stages 1 to 6 is
 * nonzero, Start reports completion to the GooglePlay component.
 */
using UnityEngine;

public class SelectStageDB : MonoBehaviour {
	
	public float ScreenX;
	public float ScreenY;
	public float Aspect;
	public int i;
	private int DBlength = 0;
	private GooglePlay googleplay;
	private bool FirstFlag;
	
	private bool AllMissionsClearFlag;
	/// <summary>
	/// Each array has nine slots; only indices 1 to 6 are loaded, and the rest stay 0.
	/// </summary>
	public int[] stageid = new int[9];
	public int[] stagec = new int[9];
	public int[] mclear1 = new int[9];
	public int[] mclear2 = new int[9];
	public int[] mclear3 = new int[9];
	private string DataSave;
	private Passward myencrypt;

	
	
	
	// Use this for initialization
	void Awake () {
		Time.timeScale = 1f;
		myencrypt = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		ScreenX = Screen.width;
		ScreenY = Screen.height;
		Aspect = ScreenY/ScreenX;

		AllMissionsClearFlag = true;

		for(i=0;i<9;i++)
		{
			stageid[i] = 0;
			stagec[i] =0;
			mclear1[i] = 0;
			mclear2[i] = 0;
			mclear3[i] = 0;

		}

		// Slot 0 stands for the stage before stage 1, so StageSelect, which checks
		// stagec[StageNumber-1], always unlocks stage 1.
		stagec[0] = 1;

		for(i=1;i<7;i++)
		{
			stageid[i] = i;
			// Keys pass through MyEncryption before use, and the same encrypted key serves both
			// storage formats.
			DataSave = myencrypt.MyEncryption("Stage" + i + "Clear");
			stagec[i] = GetOldEncryptedValue(DataSave);
			if(stagec[i] == 0)
			{
				if (SaveDataManager.GetInt(DataSave) != 0)
				{
					stagec[i] = SaveDataManager.GetInt(DataSave);
				}
				else
				{
					stagec[i] = 0;
				}
			}
			
			
			DataSave = myencrypt.MyEncryption("Stage" + i + "Mission1Clear");
			mclear1[i] = GetOldEncryptedValue(DataSave);
			if(mclear1[i] == 0)
			{
				if (SaveDataManager.GetInt(DataSave) != 0)
				{
					mclear1[i] = SaveDataManager.GetInt(DataSave);
				}
				else
				{
					mclear1[i] = 0;
				}
			}
			
			
			
			
			DataSave = myencrypt.MyEncryption("Stage" + i + "Mission2Clear");
			mclear2[i] = GetOldEncryptedValue(DataSave);
			if(mclear2[i] == 0)
			{
				if (SaveDataManager.GetInt(DataSave) != 0)
				{
					mclear2[i] = SaveDataManager.GetInt(DataSave);
				}
				else
				{
					mclear2[i] = 0;
				}
			}
			

			DataSave = myencrypt.MyEncryption("Stage" + i + "Mission3Clear");
			mclear3[i] = GetOldEncryptedValue(DataSave);
			if(mclear3[i] == 0)
			{
				if (SaveDataManager.GetInt(DataSave) != 0)
				{
					mclear3[i] = SaveDataManager.GetInt(DataSave);
				}
				else
				{
					mclear3[i] = 0;
				}
			}
			
			// One missing mission in any stage is enough to clear the flag.
			if(mclear1[i] == 0 || mclear2[i] == 0 || mclear3[i] == 0)
			{
				AllMissionsClearFlag = false;
			}
			
		}

		DataSave = myencrypt.MyEncryption("CatsType");
			
		SaveDataManager.SetInt(DataSave, 0);

		
		Application.targetFrameRate = 60;
		
	}

	// 舊暗碼讀取用関数
	private int GetOldEncryptedValue(string dataSaveKey)
	{
		int ret = 0;
		
		if (!PlayerPrefs.HasKey(dataSaveKey))
		{
			return 0;
		}
		
		try
		{
			// A decrypted value of null or "0" leaves ret at 0; otherwise, for example, "4" parses
			// to 4, is written through SaveDataManager and saved, and is returned.
			if(myencrypt.MyDecryption(PlayerPrefs.GetString(dataSaveKey)) != null && myencrypt.MyDecryption(PlayerPrefs.GetString(dataSaveKey)) != "0")
			{
				string decrypted = myencrypt.MyDecryption(PlayerPrefs.GetString(dataSaveKey));
				
				if (decrypted != string.Empty)
				{
					ret = int.Parse(decrypted);
					
					if (ret != 0)
					{
						//データを新式にセーブしてしまう(同時に暗号化)
						SaveDataManager.SetInt(dataSaveKey, ret);
						SaveDataManager.Save();
					}
				}
				else
				{
					ret = 0;
				}
			}
		}
		catch (System.Exception)
		{
			ret = 0;
		}
		
		return ret;
	}

	// Use this for initialization
	void Start () 
	{
		googleplay = GameObject.FindWithTag("GameService").GetComponent<GooglePlay>();
		if(AllMissionsClearFlag == true)
		{
			googleplay.MissionComplete();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
