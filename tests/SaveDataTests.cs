using System;
using UnityEngine;
using Xunit;

// Save data through SaveDataManager (on ObscuredPrefs) and the scripts that read it.
public class SaveDataTests
{
	static Passward Key()
	{
		return GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
	}

	// MISSION as the stage camera holds it; its Awake loads the clear count, missions and cat type.
	static MISSION Mission()
	{
		MISSION m = null;
		Engine.Build(() => {
			m = Scenes.Obj("Main Camera").AddComponent<MISSION>();
			m.StageNumber = 1;
		});
		return m;
	}

	[Fact]
	public void ValuesReadBackAfterOtherKeysAreWritten()
	{
		Engine.Reset();
		SaveDataManager.SetInt("Stage1Clear", 5);
		SaveDataManager.SetString("USERID", "id");
		SaveDataManager.SetFloat("Volume", 0.25f);
		SaveDataManager.SetBool("Sound", true);
		SaveDataManager.SetInt("Stage1Clear1", 6);
		PlayerPrefs.SetInt("CatsType", 4);	// a plain value that a save replaces
		SaveDataManager.SetInt("CatsType", 2);

		Assert.Equal(5, SaveDataManager.GetInt("Stage1Clear"));
		Assert.Equal("id", SaveDataManager.GetString("USERID"));
		Assert.Equal(0.25f, SaveDataManager.GetFloat("Volume"));
		Assert.True(SaveDataManager.GetBool("Sound"));
		Assert.Equal(6, SaveDataManager.GetInt("Stage1Clear1"));
		Assert.Equal(2, SaveDataManager.GetInt("CatsType"));
		Assert.Equal(9, SaveDataManager.GetInt("Stage2Clear", 9));
		foreach (string k in new[] { "Stage1Clear", "USERID", "Volume", "Sound", "CatsType" }) Assert.False(PlayerPrefs.HasKey(k));
	}

	// An older version kept the user id as a plain PlayerPrefs string: Zalvara reads it, and it is moved.
	[Fact]
	public void OlderPlainValueIsReadOnceAndMoved()
	{
		Engine.Reset();
		Engine.Scenes["Logo"] = () => {
			Scenes.Obj("EncryptManager", null, "EncryptManager", typeof(Passward));
			Scenes.Obj("Zalvara", null, null, typeof(UserIdManager), typeof(Zalvara));
		};
		Engine.Load("Logo");
		string key = Key().MyEncryption("USERID");
		PlayerPrefs.SetString(key, Key().MyEncryption("old-user"));
		for (int launch = 0; launch < 2; launch++) {
			if (launch > 0) Engine.Load("Logo");
			Engine.Frame();
			Assert.Equal("old-user", GameObject.Find("Zalvara").GetComponent<UserIdManager>()._StrUserId);
			Assert.False(PlayerPrefs.HasKey(key));
		}
		Assert.Equal(Key().MyEncryption("old-user"), SaveDataManager.GetString(key));
		Assert.Empty(Engine.Errors);
	}

	// Older shifted strings (the key and the number both shifted) as MISSION.Awake finds them:
	// readable ones are read and moved, an unreadable one gives 0 and the rest still loads.
	[Fact]
	public void OlderShiftedStringsAreReadAndMovedAndUnreadableGivesZero()
	{
		Engine.Reset();
		Engine.Build(() => Scenes.Obj("EncryptManager", null, "EncryptManager", typeof(Passward)));
		Passward p = Key();
		Func<string, string> k = s => p.MyEncryption("Stage1" + s);
		PlayerPrefs.SetString(k("Clear"), p.MyEncryption("12"));
		PlayerPrefs.SetString(k("Mission1Clear"), p.MyEncryption("x1"));
		PlayerPrefs.SetString(k("Mission2Clear"), p.MyEncryption("1"));
		PlayerPrefs.SetInt(k("Mission3Clear"), 1);	// plain, not shifted
		SaveDataManager.SetInt(p.MyEncryption("CatsType"), 3);

		MISSION m = Mission();
		Assert.Equal(new[] { 12, 0, 1, 1, 3 }, new[] { m.StagePlayCount, m.Mission1Flag, m.Mission2Flag, m.Mission3Flag, m.CatsType });
		foreach (string s in new[] { "Clear", "Mission2Clear", "Mission3Clear" }) Assert.False(PlayerPrefs.HasKey(k(s)));
		Assert.Equal(12, SaveDataManager.GetInt(k("Clear")));

		m = Mission();	// the next load reads the moved values
		Assert.Equal(new[] { 12, 0, 1, 1 }, new[] { m.StagePlayCount, m.Mission1Flag, m.Mission2Flag, m.Mission3Flag });
		Assert.Empty(Engine.Errors);
	}
}
