/*
 * Drives whole scenes through the test Engine and the Play and GoalScenes helpers to check what
 * happens at and around a stage's goal. The checks read results back from scene objects, save data
 * and Time.timeScale. Most tests follow one path: Play.Setup resets, GoalScenes.Stage1With
 * registers a callback that adds objects when Stage1 is built, Engine.Load builds it, and
 * Play.TapStart, Play.Jump and GoalScenes.Fly move Mike until a condition holds. Judge and Fresh
 * reuse the loaded scene's MISSION between calls, so only Fresh clears saved data first. PlayTo
 * pairs Triggers and Boards by index.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Goal and missions, goal screen, pause, speed mode, tutorials, enum file writer.
public class GoalTests
{
	// Mike reaches the goal with a second cat behind, which comes in last.
	[Fact]
	public void GoalCountsTheClearJudgesMissionsAndCarriesTheLastCatOn()
	{
		Play.Setup();
		GameObject scot = null;
		// The callback runs only when Stage1 is built, so scot stays null until Engine.Load below.
		GoalScenes.Stage1With(() => { scot = Scenes.Cat("Scottish", 1, Vector3.zero); });
		Engine.Load("Stage1");
		Play.TapStart();
		Play.Jump();
		GameObject mike = GameObject.Find("Mike");
		// Fly is given a limit of 20 and a condition; here it stops once Mike is past x 20, so the
		// second cat can be placed mid-flight.
		GoalScenes.Fly(20, () => mike.transform.position.x > 20);
		// An extra cat joins behind, as Duplicate lets one in.
		scot.SetActive(true);
		scot.transform.position = mike.transform.position - new Vector3(2, 0, 0);
		// The cat is made active, placed 2 units behind Mike, given physics and has its Player_A
		// update enabled. Each of these is set here rather than left to the scene.
		scot.rigidbody2D.isKinematic = false;
		scot.GetComponent<Player_A>().enableUpdate = true;
		GoalScenes.Fly(20, () => mike.transform.position.x > Scenes.GoalX);
		GoalScenes.Touch(GameObject.Find("Goal"), mike);
		// The 0.2 wait lets Mike's goal be handled before the second touch, so scot is the last
		// cat in.
		Engine.Run(0.2f);
		GoalScenes.Touch(GameObject.Find("Goal"), scot);
		Assert.True(Engine.Run(5, () => scot.GetComponent<Animator>().GetBool("Goal")));
		// The last cat is lined up at a fixed 1.8 past GoalX.
		Assert.Equal(Scenes.GoalX + 1.8f, scot.transform.position.x);
		// MakeGoalAnimationTrue and, below, isFinish are sent directly, as an animation would send
		// them. They move the goal on to ClearChar's Clear and then to the goal screen.
		scot.SendMessage("MakeGoalAnimationTrue");
		GameObject clear = GameObject.Find("Goal/ClearChar");
		Assert.True(Engine.Run(5, () => clear.GetComponent<Animator>().GetBool("Clear")));
		clear.SendMessage("isFinish");
		Assert.True(Engine.Run(2, () => GameObject.Find("GoalScreen(Clone)") != null));
		// Expected saves are Stage1 cleared, missions 1 and 2 cleared, mission 3 not, and CatsType
		// 1. That 1 matches the number Scenes.Cat was given for Scottish, the last cat to arrive.
		Assert.Equal(new[] { 1, 1, 1, 0, 1 }, new[] { "Stage1Clear", "Stage1Mission1Clear", "Stage1Mission2Clear", "Stage1Mission3Clear", "CatsType" }.Select(GoalScenes.Saved));
		Assert.Empty(Engine.Errors);
	}

	// Stage 1 played to the goal with the given deaths, cats at the goal and coins: the missions' results.
	static int[] Judge(int[] types, int deaths, int cats, int coins)
	{
		Engine.Load("Stage1");
		// One frame lets the scene's scripts start before the MISSION fields below are
		// overwritten.
		Engine.Frame();
		MISSION m = GoalScenes.Mission;
		m.Mission1ContentType = types[0];
		m.Mission2ContentType = types[1];
		m.Mission3ContentType = types[2];
		// CatsAliveJudgeNumber2 is fixed at 3, which sets the cat count that mission type 5 needs
		// in the calls below.
		m.CatsAliveJudgeNumber2 = 3;
		GoalScenes.Scene.DethCount = deaths;
		GoalScenes.Scene.GoalPlayerNumber = cats;
		GameObject mike = GameObject.Find("Mike");
		// Coins are found by the names Coin1 to CoinN, so coins must not exceed the coins the
		// scene holds (three in the mission test).
		for (int i = 1; i <= coins; i++) GoalScenes.Touch(GameObject.Find("Coin" + i), mike);
		GoalScenes.Touch(GameObject.Find("Goal"), mike);
		// The short run lets the goal judge the missions before the flags are read.
		Engine.Run(0.1f);
		return new[] { m.Mission1Flag, m.Mission2Flag, m.Mission3Flag };
	}

	/// <summary>
	/// Clears every PlayerPrefs value so no mission cleared by an earlier call carries over, then
	/// judges as Judge does.
	/// </summary>
	static int[] Fresh(int[] types, int deaths, int cats, int coins)
	{
		PlayerPrefs.DeleteAll();
		return Judge(types, deaths, cats, coins);
	}

	[Fact]
	public void MissionTypesJudgeTheirLimitsClearedStaysClearedAndTheCountStopsAt10000()
	{
		Play.Setup();
		GoalScenes.Stage1With(() => {
			for (int i = 1; i <= 3; i++) Scenes.Art("Coin" + i, null, typeof(BoxCollider2D), typeof(Animator), typeof(Coin)).GetComponent<Coin>().CoinNumber = i;
		});
		// Types 1 to 3 are judged on deaths and types 4 to 6 on cats and coins. The first three
		// checks show type 1 passes only at 0 deaths, type 2 up to 1 and type 3 up to 2.
		int[] deaths = { 1, 2, 3 }, goaled = { 4, 5, 6 };
		Assert.Equal(new[] { 0, 1, 1 }, Fresh(deaths, 1, 1, 0));
		Assert.Equal(new[] { 0, 0, 1 }, Fresh(deaths, 2, 1, 0));
		Assert.Equal(new[] { 0, 0, 0 }, Fresh(deaths, 3, 1, 0));
		// With 2 cats and 3 coins, type 4 passes, type 5 fails because it needs 3 cats, and type 6
		// passes on three coins. One cat with two coins fails all three; 3 cats with 2 coins
		// passes 4 and 5 but not 6.
		Assert.Equal(new[] { 1, 0, 1 }, Fresh(goaled, 0, 2, 3));
		Assert.Equal(new[] { 0, 0, 0 }, Fresh(goaled, 0, 1, 2));
		Assert.Equal(new[] { 1, 1, 0 }, Fresh(goaled, 0, 3, 2));
		Assert.Equal(new[] { 1, 1, 1 }, Fresh(deaths, 0, 1, 0));
		// Saved: a later play with three deaths keeps all three.
		Assert.Equal(new[] { 1, 1, 1 }, Judge(deaths, 3, 1, 0));
		// The clear count stops at 10000.
		GoalScenes.LoadCleared(9999);
		// From a count of 9999, one clear makes 10000 and a second clear leaves it at 10000 rather
		// than 10001.
		Judge(deaths, 0, 1, 0);
		Assert.Equal(10000, Play.ClearCount(1));
		Judge(deaths, 0, 1, 0);
		Assert.Equal(10000, Play.ClearCount(1));
		Assert.Empty(Engine.Errors);
	}

	// The last stage's goal: GoalCameraStop stops the camera, the goal lines the cats up; the first
	// clear fades out to the Ending, a later one shows the goal screen.
	[Fact]
	public void LastGoalLoadsTheEndingOnTheFirstClearAndTheGoalScreenAfter()
	{
		Play.Setup();
		GoalScenes.Stage1With(() => {
			// LastGoalFlag and a GoalCameraStop 3 units before GoalX are added when Stage1 is
			// built, so Mike meets the stop on his way to the goal.
			GameObject.Find("Goal").GetComponent<Goal>().LastGoalFlag = true;
			Scenes.Obj("GoalCameraStop", null, null, typeof(BoxCollider2D), typeof(GoalCameraStop)).transform.position = new Vector3(Scenes.GoalX - 3, 0, 0);
		});
		// Both passes run without a reset. The first clear of a last goal loads Ending; the saved
		// clear then makes the second pass stay on Stage1.
		foreach (string after in new[] { "Ending", "Stage1" }) {
			Engine.Load("Stage1");
			Play.TapStart();
			Play.Jump();
			GameObject mike = GameObject.Find("Mike");
			GameObject stop = GameObject.Find("GoalCameraStop");
			GoalScenes.Fly(20, () => mike.transform.position.x > stop.transform.position.x);
			GoalScenes.Touch(stop, mike);
			GoalScenes.Fly(20, () => mike.transform.position.x > Scenes.GoalX);
			GoalScenes.Touch(GameObject.Find("Goal"), mike);
			Assert.True(Engine.Run(5, () => mike.GetComponent<Animator>().GetBool("LastGoal")));
			// Alone at the last goal, Mike is lined up 1.4 past GoalX.
			Assert.Equal(Scenes.GoalX + 1.4f, mike.transform.position.x);
			GameObject clear = GameObject.Find("Goal/ClearChar");
			// On the first pass the fade to Ending unloads ClearChar, so clear == null ends the
			// wait; the limit of 13 leaves room for that fade.
			Assert.True(Engine.Run(13, () => clear == null || clear.GetComponent<Animator>().GetBool("Clear")));
			Assert.Equal(after, Application.loadedLevelName);
		}
		// After the loop the scene is still the second pass's Stage1, so its ClearChar exists.
		GameObject.Find("Goal/ClearChar").SendMessage("isFinish");
		Assert.True(Engine.Run(2, () => GameObject.Find("GoalScreen(Clone)") != null));
		Assert.Empty(Engine.Errors);
	}

	// All three missions earned in this play.
	[Fact]
	public void GoalScreenStampsOneAfterAnotherThenPerfectAndLoadsTheNextStage()
	{
		Play.Setup();
		// The components are added to the loaded prefab asset before it is instantiated, so the
		// clone carries StampSe, PerfectSound and NikukyuGoal.
		Transform asset = ((GameObject)Resources.Load("Prefabs/GoalScreen")).transform;
		foreach (string m in new[] { "m1", "m2", "m3" }) asset.FindChild(m).gameObject.AddComponent<StampSe>();
		asset.FindChild("Perfect").gameObject.AddComponent<PerfectSound>();
		asset.FindChild("nikukyu1").gameObject.AddComponent<NikukyuGoal>();
		Engine.Load("Stage1");
		Engine.Frame();
		MISSION mission = GoalScenes.Mission;
		// All three flags are set to 1 before the screen is made from the prefab.
		mission.Mission1Flag = mission.Mission2Flag = mission.Mission3Flag = 1;
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/GoalScreen"));
		Engine.Frame();
		Transform screen = GameObject.Find("GoalScreen(Clone)").transform;
		Func<string, bool> shown = n => screen.FindChild(n).renderer.enabled;
		// On the first frame the Stage1 title and mission1, mission4 and mission7 are shown,
		// Stage2 and mission2 are not, and stamp m1 is already shown while m2 is not.
		Assert.Equal(new[] { true, false, true, false, true, true, true, false }, new[] { "Stage1", "Stage2", "mission1", "mission2", "mission4", "mission7", "m1", "m2" }.Select(shown));
		// Stamps come one at a time, each within 1: m2, then m3, then Perfect with Flower.
		// NextStage does not exist until after m2.
		Assert.True(Engine.Run(1, () => shown("m2")));
		Assert.Equal(new[] { false, false }, new[] { shown("m3"), shown("Perfect") });
		Assert.Null(GameObject.Find("GoalScreen(Clone)/NextStage"));
		Assert.True(Engine.Run(1, () => shown("m3")));
		Assert.True(Engine.Run(1, () => shown("Perfect") && shown("Flower")));
		// StampSE and SoundOn are sent directly and the pad is tapped, so Played finds all three
		// sounds.
		screen.FindChild("m1").SendMessage("StampSE");
		screen.FindChild("Perfect").SendMessage("SoundOn");
		GameObject pad = screen.FindChild("nikukyu1").gameObject;
		Play.Tap(pad);
		Assert.True(GoalScenes.Played("Stamp") && GoalScenes.Played("Perfect") && GoalScenes.Played("nikukyu"));
		// After NikukyuuFlagFalse a press leaves the pad at scale 1. In the pause test, a press
		// first grows it to 1.4.
		pad.SendMessage("NikukyuuFlagFalse");
		GoalScenes.Press(pad);
		Assert.Equal(1f, pad.transform.localScale.x);
		Engine.Run(0.2f);
		// The pointer passing over Menu leaves it shown.
		GameObject menu = screen.FindChild("Menu").gameObject;
		// MouseOver is set and then cleared over two frames, so the pointer enters and leaves
		// Menu.
		Engine.MouseOver = menu;
		Engine.Frame();
		Engine.MouseOver = null;
		Engine.Frame();
		Assert.True(menu.renderer.enabled);
		Play.Tap(GameObject.Find("GoalScreen(Clone)/NextStage"));
		Assert.Equal("Stage2", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	// The pause button stops time; the board shows the stage and pages through help; Cancel
	// resumes; Menu goes to stage select.
	[Fact]
	public void PauseStopsTimeShowsStatusAndHelpAndCancelResumes()
	{
		Play.Setup();
		GoalScenes.Pose();
		Engine.Load("Stage1");
		Play.TapStart();
		Play.Jump();
		Engine.Run(0.5f);
		// Mission1Flag is set before pausing, so the board shows m1 stamped and m2 not.
		GoalScenes.Mission.Mission1Flag = 1;
		Transform cat = GameObject.Find("Mike").transform;
		Play.Tap(GameObject.Find("Main Camera/Pose"));
		Engine.Frame();
		Assert.Equal(0f, Time.timeScale);
		Transform pose = GameObject.Find("Pose(Clone)").transform;
		Func<string, bool> shown = n => pose.FindChild(n).renderer.enabled;
		Assert.Equal(new[] { true, true, false, false }, new[] { "Stage1", "m1", "m2", "Ex1" }.Select(shown));
		// The x position held over a run of 1 shows the cat does not move while timeScale is 0.
		float x = cat.position.x;
		Engine.Run(1);
		Assert.Equal(x, cat.position.x);
		GameObject pad = pose.FindChild("nikukyu1").gameObject;
		GoalScenes.Press(pad);
		Assert.Equal(1.4f, pad.transform.localScale.x);
		Engine.Frame();
		Assert.Equal(1f, pad.transform.localScale.x);
		// Right turns from the Stage1 page to Ex1; two Left taps from Ex1 land on Ex4.
		Play.Tap(pose.FindChild("Right").gameObject);
		Assert.Equal(new[] { false, true }, new[] { "Stage1", "Ex1" }.Select(shown));
		Play.Tap(pose.FindChild("Left").gameObject);
		Play.Tap(pose.FindChild("Left").gameObject);
		Assert.Equal(new[] { false, true }, new[] { "Ex1", "Ex4" }.Select(shown));
		Play.Tap(pose.FindChild("Cancel").gameObject);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("Pose(Clone)"));
		Engine.Run(0.5f);
		Assert.NotEqual(x, cat.position.x);

		// Escape and the app going to the background pause too, one board at a time.
		GoalScenes.Key(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		// OnApplicationPause arrives while Escape has already paused. A single Cancel then removes
		// the board, so only one was made.
		GameObject.Find("Main Camera/Pose").SendMessage("OnApplicationPause", true);
		Play.Tap(GameObject.Find("Pose(Clone)/Cancel"));
		Assert.Null(GameObject.Find("Pose(Clone)"));
		// One Escape opens the board with its ad; the next closes both and puts timeScale back to
		// 1.
		GoalScenes.Key(KeyCode.Escape);
		Assert.NotNull(OmotenashiManager.instance.LastAd);
		GoalScenes.Key(KeyCode.Escape);
		Assert.Null(GameObject.Find("Pose(Clone)"));
		Assert.Null(OmotenashiManager.instance.LastAd);	// the board's ad goes with it
		Assert.Equal(1f, Time.timeScale);
		GameObject.Find("Main Camera/Pose").SendMessage("OnApplicationPause", true);
		Play.Tap(GameObject.Find("Pose(Clone)/Menu"));
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	// Each tap on the speed button steps every cat and the camera on.
	[Fact]
	public void SpeedButtonCyclesEveryCatAndTheCamera()
	{
		Play.Setup();
		GoalScenes.Stage1With(() => {
			Scenes.Cat("Scottish", 1, Vector3.zero);
			// The SpeedUp button hangs under Main Camera with art children 1, 2 and 3, which are
			// made before SpeedUpButton is added.
			GameObject b = Scenes.Obj("SpeedUp", GameObject.Find("Main Camera").transform, null, typeof(BoxCollider2D));
			foreach (string n in new[] { "1", "2", "3" }) Scenes.Art(n, b.transform);
			b.AddComponent<SpeedUpButton>();
		});
		Engine.Load("Stage1");
		Engine.Frame();
		GameObject button = GameObject.Find("Main Camera/SpeedUp");
		// Taps step the speed through 1.5, 2 and 1.05, back to where it began. Each cat and the
		// scene get the same value, and one art child is shown per speed: 1 for 1.05, 2 for 1.5, 3
		// for 2.
		foreach (float speed in new[] { 1.5f, 2f, 1.05f }) {
			Play.Tap(button);
			Assert.Equal(speed, GameObject.Find("Mike").GetComponent<Player_A>().SpeedMode);
			Assert.Equal(speed, GameObject.Find("Scottish").GetComponent<Player_A>().SpeedMode);
			Assert.Equal(speed, GoalScenes.Scene.SpeedMode);
			Assert.Equal(new[] { speed == 1.05f, speed == 1.5f, speed == 2f }, new[] { "1", "2", "3" }.Select(n => button.transform.FindChild(n).renderer.enabled));
		}
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Triggers[i] brings up Boards[i], so both arrays must keep the same order. Indexes 3 and up
	/// are met in flight, the rest at the start.
	/// </summary>
	static readonly Type[] Triggers = { typeof(Tutorial1), typeof(Tutorial2), typeof(TutorialStage4), typeof(TutorialCol), typeof(TutorialColStage3) };
	static readonly string[] Boards = { "TutorialTap", "TutorialParty", "TutorialMatatabi", "TutorialDead", "TutorialItem" };

	// Plays stage 1 with one tutorial trigger up to its board (at the start, or past x 13 in flight).
	static GameObject PlayTo(int trigger, int cleared)
	{
		Play.Setup();
		GoalScenes.Tutorials();
		GoalScenes.Stage1With(() => { Scenes.Obj("Tutorial", null, "Tutorial", Triggers[trigger]); });
		// The count given is how often Stage1 has been cleared: 0 for the first play, 1 for a
		// cleared stage.
		GoalScenes.LoadCleared(cleared);
		Play.TapStart();
		Func<GameObject> board = () => GameObject.Find(Boards[trigger] + "(Clone)");
		if (trigger >= 3) {
			Play.Jump();
			// Flight ends when the board is up or the camera is past x 14. With no board, the
			// caller checks that the camera got past 14.
			GoalScenes.Fly(10, () => board() != null || Camera.main.transform.position.x > 14);
		}
		// The half-second run lets the board grow in before it is returned.
		Engine.Run(0.5f);
		return board();
	}

	// On a stage's first play only, each board grows in, stops time, pages on taps and resumes.
	[Fact]
	public void TutorialBoardsShowOnTheFirstPlayStopTimeAndTapsPageOnAndResume()
	{
		for (int i = 0; i < Triggers.Length; i++) {
			GameObject board = PlayTo(i, 0);
			Assert.NotNull(board);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(GoalScenes.Scene.TutorialFlag);
			if (i >= 3) {
				// Boards 3 and 4 have a second page, Board2 for one and Board/2 for the other. A
				// tap turns to it while time stays stopped.
				Play.Tap(null);
				Engine.Run(0.3f);
				Assert.True(board.transform.FindChild(i == 3 ? "Board2" : "Board/2").renderer.enabled);
				Assert.Equal(0f, Time.timeScale);
			}
			// The last tap removes the board, sets timeScale back to 1, clears TutorialFlag and
			// sets GameStartFlag.
			Play.Tap(null);
			Assert.Null(GameObject.Find(Boards[i] + "(Clone)"));
			Assert.Equal(1f, Time.timeScale);
			Assert.False(GoalScenes.Scene.TutorialFlag);
			Assert.True(GoalScenes.Scene.GameStartFlag);
			Assert.Empty(Engine.Errors);
			// Once the stage is cleared, no board.
			Assert.Null(PlayTo(i, 1));
			Assert.False(GoalScenes.Scene.TutorialFlag);
			// For flight triggers the cleared run must still pass x 14, showing no board stopped
			// it.
			Assert.True(Camera.main.transform.position.x > 14 || i < 3);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EnumWriterPutsEMaxLast()
	{
		Engine.Reset();
		// Each run gets its own temp directory under a new Guid, which the finally block deletes
		// even when the assert fails.
		string dir = Path.Combine(Path.GetTempPath(), "enum-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		try {
			string file = Path.Combine(dir, "CatType.cs");
			EnumFunc.WriteEnum(file, "CatType", new[] { "Mike", "Scottish" });
			// Each name becomes an e_-prefixed member on its own tab-indented line with a trailing
			// comma, followed by e_max. Lines are joined with \n and there is no final newline.
			Assert.Equal("public enum CatType\n{\n\te_Mike,\n\te_Scottish,\n\te_max,\n}", File.ReadAllText(file));
		} finally {
			Directory.Delete(dir, true);
		}
	}
}
