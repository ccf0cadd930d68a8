using System;
using UnityEngine;
using Xunit;

// The user id, ads and achievements.
public class ServicesTests
{
	static GameServiceManager Services()
	{
		return GameObject.FindWithTag("GameService").GetComponent<GameServiceManager>();
	}

	// The first start stores an id and hands it over; the next start reads it back (a resume
	// runs the read-back again, which only a saved id allows).
	[Fact]
	public void UserIdIsStoredOnFirstStartAndReadBackOnTheNext()
	{
		Engine.Reset();
		Engine.Scenes["Logo"] = () => {
			Scenes.Obj("EncryptManager", null, "EncryptManager", typeof(Passward));
			Scenes.Obj("Zalvara", null, null, typeof(UserIdManager), typeof(Zalvara));
		};
		Engine.Load("Logo");
		Engine.Frame();
		UserIdManager ids = GameObject.Find("Zalvara").GetComponent<UserIdManager>();
		string id = ids._StrUserId;
		Assert.False(string.IsNullOrEmpty(id));
		Passward p = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		Assert.Equal(p.MyEncryption(id), SaveDataManager.GetString(p.MyEncryption("USERID")));

		Engine.Load("Logo");
		Engine.Frame();
		ids = GameObject.Find("Zalvara").GetComponent<UserIdManager>();
		Assert.Equal(id, ids._StrUserId);
		ids._StrUserId = null;
		ids.SendMessage("OnApplicationPause", false);
		Assert.Equal(id, ids._StrUserId);
		Assert.Empty(Engine.Errors);
	}

	// The ad manager comes from the first scene and is kept; the banner and popup show on
	// MainMenu, the banner hides on StageSelect; BannerCol sits at the bottom centre, over the banner.
	[Fact]
	public void BannerShowsOnMainMenuAndHidesOnStageSelect()
	{
		Engine.Reset();
		Action omotenashi = () => Scenes.Obj("Omotenashi", null, "Omotenashi", typeof(OmotenashiManager), typeof(OmotenashiBanner));
		Engine.Scenes["Logo"] = omotenashi;
		Engine.Scenes["StageSelect"] = omotenashi;
		Engine.Scenes["MainMenu"] = () => {
			omotenashi();
			Scenes.Obj("Main Camera", null, "MainCamera", typeof(Camera)).transform.position = new Vector3(3, 2, -10);
			Scenes.Obj("BannerCol", null, null, typeof(BoxCollider2D), typeof(BannerCol));
		};
		Engine.Load("Logo");
		Engine.Frame();
		Engine.Load("MainMenu");
		Engine.Frame();
		OmotenashiManager ads = OmotenashiManager.instance;
		Assert.True(ads.BannerShown);
		Assert.Equal("popup Bottom_Left", ads.LastPopUp);
		Vector3 col = GameObject.Find("BannerCol").transform.position;
		Assert.Equal(3f, col.x, 3);
		Assert.Equal(2f - 5f + 0.8f, col.y, 3);

		Engine.Load("StageSelect");
		Engine.Frame();
		Assert.False(OmotenashiManager.instance.BannerShown);
		Assert.Empty(Engine.Errors);
	}

	// A clear of stage 1 with all three missions (2 and 3 cleared before) reports the
	// clear, the mission, the cats at the goal and the taps.
	[Fact]
	public void StageClearReportsClearMissionCatsAndTaps()
	{
		Play.Setup();
		Engine.Build(() => Scenes.Obj("EncryptManager", null, "EncryptManager", typeof(Passward)));
		Passward p = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		SaveDataManager.SetInt(p.MyEncryption("Stage1Mission2Clear"), 1);
		SaveDataManager.SetInt(p.MyEncryption("Stage1Mission3Clear"), 1);
		Assert.True(Play.Stage1(s => { }));

		GameServiceManager gs = Services();
		Assert.Equal(new[] { "ステージ1クリア", "ステージ1の達人" }, gs.Completed);
		Assert.Equal(1, gs.LastProgress["長距離飛行"]);
		Assert.Equal(1, gs.LastProgress["超長距離飛行"]);
		Assert.Equal(1, gs.LastProgress["パタねこ愛好家"]);
		Assert.Equal(1, gs.LastProgress["パタねこコレクター"]);
		int taps = Camera.main.GetComponent<Scene1>().TapCount;
		Assert.True(taps > 0);
		Assert.Equal(taps, gs.LastProgress["パタにゃんマスター"]);
		Assert.Empty(Engine.Errors);
	}

	// Matatabi hits from DeadItem are summed and sent once, 2 s after the batch's first hit;
	// a later hit starts a new batch.
	[Fact]
	public void MatatabiHitsAreSentOnceAsABatchAfterTwoSeconds()
	{
		Play.Setup();
		Engine.Scenes["Stage1"] = () => {
			Scenes.Stage1();
			Scenes.Obj("DeadItem", null, null, typeof(BoxCollider2D), typeof(DeadItem));
		};
		Engine.Load("Stage1");
		Engine.Frame();
		GameObject item = GameObject.Find("DeadItem");
		Collider2D body = GameObject.Find("Mike").transform.FindChild("Body@Fly").GetComponent<Collider2D>();
		GameServiceManager gs = Services();

		item.SendMessage("OnTriggerEnter2D", body);
		Engine.Run(1.5f);
		item.SendMessage("OnTriggerEnter2D", body);
		Engine.Run(0.4f);
		Assert.False(gs.ProgressCalls.ContainsKey("またたび依存症"));
		Engine.Run(0.2f);
		Assert.Equal(1, gs.ProgressCalls["またたび依存症"]);
		Assert.Equal(2, gs.LastProgress["またたび依存症"]);
		Assert.Equal(new[] { 10, 20 }, new[] { gs.Targets["またたび依存症"], gs.Targets["またたび中毒"] });

		item.SendMessage("OnTriggerEnter2D", body);
		Engine.Run(3);
		Assert.Equal(2, gs.ProgressCalls["またたび中毒"]);
		Assert.Equal(1, gs.LastProgress["またたび中毒"]);
		Assert.Empty(Engine.Errors);
	}

	// A stage select with every mission of stages 1-6 cleared completes the all-missions
	// achievement (visits and the cat's touch are checked with the options and the cat choice).
	[Fact]
	public void AllMissionsClearedCompletesItsAchievement()
	{
		Play.Setup();
		Engine.Scenes["StageSelect"] = () => {
			Scenes.Common();
			Scenes.Obj("StageSelect", null, null, typeof(SelectStageDB));
		};
		Engine.Build(() => Scenes.Obj("EncryptManager", null, "EncryptManager", typeof(Passward)));
		Passward p = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		for (int s = 1; s <= 6; s++)
			for (int m = 1; m <= 3; m++) SaveDataManager.SetInt(p.MyEncryption("Stage" + s + "Mission" + m + "Clear"), 1);
		Engine.Load("StageSelect");
		Engine.Frame();
		Assert.Equal(new[] { "パタにゃんの達人" }, Services().Completed);
		Assert.Empty(Engine.Errors);
	}
}
