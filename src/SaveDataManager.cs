using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Wraps ObscuredPrefs and moves values once kept in plain PlayerPrefs. The bool "_CP_" + key marks
/// a key as moved; once set, loads read ObscuredPrefs directly.
/// </summary>
public class SaveDataManager{
	
	//データの初期化状態を表す _CP_は暗号化中
	static readonly string ChangedPrefix = "_CP_";

	/// <summary>
	/// 文字列セーブ
	/// </summary>
	public static void SetString(string key, string value)
	{
		// The encrypted value is written first; the plain PlayerPrefs entry under the same key is
		// deleted only while the "_CP_" flag is still unset.
		ObscuredPrefs.SetString(key, value);

		//暗号化の処理があるか確認
		if(!ObscuredPrefs.GetBool (ChangedPrefix + key, false)){
			//平文で保存されているのでキーを削除して、新しく暗号化して保存
			PlayerPrefs.DeleteKey (key);
			//暗号化の処理をすると表す
			ObscuredPrefs.SetBool (ChangedPrefix + key, true);

			//書き込みを確認する
			PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// 文字列ロード
	/// </summary>
	public static string GetString(string key, string defaultValue = "")
	{

		//暗号化の処理の確認
		if(ObscuredPrefs.GetBool(ChangedPrefix + key, false)){
			//暗号化されている場合はそのままロード
			return ObscuredPrefs.GetString(key, defaultValue);
		}else{

			// First load of an unmoved key: a plain PlayerPrefs value is copied into ObscuredPrefs
			// and deleted, else the default comes back. The flag is set either way, so this branch
			// runs once per key.
			string retVal;
			//暗号化処理がされていなのでキーの存在を確認する
			if(PlayerPrefs.HasKey (key)){
				//キーがあるならロード
				retVal = PlayerPrefs.GetString (key);
				//暗号化する
				ObscuredPrefs.SetString (key, retVal);
				//キーを削除
				PlayerPrefs.DeleteKey (key);
			}else{
				//データがない場合は初期値をロード
				retVal = ObscuredPrefs.GetString(key, defaultValue);
			}
			//暗号化の処理フラグをオンに
			ObscuredPrefs.SetBool(ChangedPrefix + key, true);
			//書き込みを確認する
			PlayerPrefs.Save ();
			return retVal;
		}
		
	}
	
	/// <summary>
	/// int型セーブ
	/// </summary>
	public static void SetInt(string key, int value)
	{
		// The "_CP_" flag is per key name, not per type, so one name used for int and string
		// shares a flag.
		ObscuredPrefs.SetInt(key, value);
		
		//暗号化の処理があるか確認
		if(!ObscuredPrefs.GetBool(ChangedPrefix + key, false)){
			//平文で保存されているのでキーを削除して、新しく暗号化して保存
			PlayerPrefs.DeleteKey (key);
			//暗号化の処理をすると表す
			ObscuredPrefs.SetBool (ChangedPrefix + key, true);
			
			//書き込みを確認する
			PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// int型ロード
	/// </summary>
	public static int GetInt(string key, int defaultValue = 0)
	{
		//暗号化の処理の確認
		if(ObscuredPrefs.GetBool(ChangedPrefix + key, false)){
			//暗号化されている場合はそのままロード
			return ObscuredPrefs.GetInt(key, defaultValue);
		}else{
			
			int retVal;
			//暗号化処理がされていなのでキーの存在を確認する
			if(PlayerPrefs.HasKey (key)){
				//キーがあるならロード
				retVal = PlayerPrefs.GetInt (key);
				//暗号化する
				ObscuredPrefs.SetInt (key, retVal);
				//キーを削除
				PlayerPrefs.DeleteKey (key);
			}else{
				//データがない場合は初期値をロード
				retVal = ObscuredPrefs.GetInt(key, defaultValue);
			}
			//暗号化の処理フラグをオンに
			ObscuredPrefs.SetBool(ChangedPrefix + key, true);
			//書き込みを確認する
			PlayerPrefs.Save ();
			return retVal;
		}
	}
	
	/// <summary>
	/// float型セーブ
	/// </summary>
	public static void SetFloat(string key, float value)
	{
		ObscuredPrefs.SetFloat(key, value);
		
		//暗号化の処理があるか確認
		if(!ObscuredPrefs.GetBool(ChangedPrefix + key, false)){
			//平文で保存されているのでキーを削除して、新しく暗号化して保存
			PlayerPrefs.DeleteKey (key);
			//暗号化の処理をすると表す
			ObscuredPrefs.SetBool (ChangedPrefix + key, true);
			
			//書き込みを確認する
			PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// float型ロード
	/// </summary>
	public static float GetFloat(string key, float defaultValue = 0.0f)
	{
		//暗号化の処理の確認
		if(ObscuredPrefs.GetBool(ChangedPrefix + key, false)){
			//暗号化されている場合はそのままロード
			return ObscuredPrefs.GetFloat(key, defaultValue);
		}else{
			
			float retVal;
			//暗号化処理がされていなのでキーの存在を確認する
			if(PlayerPrefs.HasKey (key)){
				//キーがあるならロード
				retVal = PlayerPrefs.GetFloat (key);
				//暗号化する
				ObscuredPrefs.SetFloat (key, retVal);
				//キーを削除
				PlayerPrefs.DeleteKey (key);
			}else{
				//データがない場合は初期値をロード
				retVal = ObscuredPrefs.GetFloat(key, defaultValue);
			}
			//暗号化の処理フラグをオンに
			ObscuredPrefs.SetBool(ChangedPrefix + key, true);
			//書き込みを確認する
			PlayerPrefs.Save ();
			return retVal;
		}
	}
	
	/// <summary>
	/// bool型セーブ
	/// </summary>
	public static void SetBool(string key, bool value)
	{
		ObscuredPrefs.SetBool(key, value);
		
		//暗号化の処理があるか確認
		if(!ObscuredPrefs.GetBool(ChangedPrefix + key, false)){
			//平文で保存されているのでキーを削除して、新しく暗号化して保存
			PlayerPrefs.DeleteKey (key);
			//暗号化の処理をすると表す
			ObscuredPrefs.SetBool (ChangedPrefix + key, true);
			
			//書き込みを確認する
			PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// bool型ロード
	/// </summary>
	public static bool GetBool(string key, bool defaultValue = false)
	{
		//保存値をロード
		return ObscuredPrefs.GetBool(key, defaultValue);
	}
	
	/// <summary>
	/// 削除
	/// </summary>
	public static void DeleteKey(string key)
	{
		//保存値を削除
		ObscuredPrefs.DeleteKey(key);
	}
	
	/// <summary>
	/// 保存処理
	/// </summary>
	/// <remarks>
	/// 基本的戯はPlayerPrefsと動きは同じ
	/// </remarks>
	public static void Save()
	{
		ObscuredPrefs.Save();
	}
	
	/// <summary>
	/// 保存データ全削除
	/// </summary>
	/// <remarks>
	/// 基本的戯はPlayerPrefsと動きは同じ
	/// </remarks>
	[Obsolete("Not working on Android. Use DeleteKey.")]
	public static void DeleteAll()
	{
		ObscuredPrefs.DeleteAll();
	}
	
}
