/*
 * Runs the opening and the ending and checks the order of their panels and which scene loads next.
 * Setup registers the three scene builders after Play.Setup. TitleTap waits for
 * CameraMove.tempFlag to drop before its tap counts. Step uses reflection to find each panel's
 * component whose type name starts with story_ and reads its public FinishFlag.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The opening and the ending as their scenes run them.
public class StoryTests
{
	static void Setup()
	{
		Play.Setup();
		Engine.Scenes["MainMenu"] = StoryScenes.MainMenu;
		Engine.Scenes["Opning"] = StoryScenes.Opning;
		Engine.Scenes["Ending"] = StoryScenes.Ending;
	}

	// The title's tap once its fade-in is done; the scene CameraMove then loads.
	static string TitleTap()
	{
		// The wait lasts up to 3, until tempFlag is false.
		Engine.Run(3, () => !GameObject.Find("Main Camera").GetComponent<CameraMove>().tempFlag);
		Play.Tap(null);
		Engine.Run(5, () => Application.loadedLevelName != "MainMenu");
		return Application.loadedLevelName;
	}

	// The ending's step that runs now: panels 1-6, 7 for "owari", 0 for none (by FinishFlag).
	static int Step()
	{
		string[] names = { "1", "2", "3", "4", "5", "6", "owari" };
		for (int i = 0; i < names.Length; i++) {
			GameObject go = GameObject.Find(names[i]);
			// First throws if a found panel has no story_ component. Panels are tried in order, so
			// with panel 1 finished Step returns 1 and with owari finished it returns 7.
			MonoBehaviour story = go == null ? null : go.GetComponents<MonoBehaviour>().First(c => c.GetType().Name.StartsWith("story_"));
			if (story != null && (bool)story.GetType().GetField("FinishFlag").GetValue(story)) return i + 1;
		}
		return 0;
	}

	[Fact]
	public void OpeningRunsByItsFadesAndIsSavedSoTheTitleGoesToStageSelect()
	{
		Setup();
		Engine.Load("MainMenu");
		// The first title tap goes to Opning, which reaches StageSelect within 10. The saved
		// OpeningClear of 1 then sends the title straight to StageSelect.
		Assert.Equal("Opning", TitleTap());
		Assert.True(Engine.Run(10, () => Application.loadedLevelName == "StageSelect"));

		Engine.Load("MainMenu");
		Passward key = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		Assert.Equal(1, SaveDataManager.GetInt(key.MyEncryption("OpeningClear"), 0));
		Assert.Equal("StageSelect", TitleTap());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EndingRunsPanelsOneToSixAndOwariByTheirFadesThenATapLoadsStageSelect()
	{
		Setup();
		Engine.Load("Ending");
		List<int> seen = new List<int>();
		// Each step is recorded once, in the order first seen, until owari's 7 appears.
		Assert.True(Engine.Run(30, () => {
			int s = Step();
			if (s != 0 && !seen.Contains(s)) seen.Add(s);
			return s == 7;
		}));
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, seen);
		// "owari" waits for a tap.
		Engine.Run(3);
		Assert.Equal("Ending", Application.loadedLevelName);
		Play.Tap(null);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ATapDuringAPanelsFadeSkipsToTheNextPanel()
	{
		Setup();
		Engine.Load("Ending");
		Assert.True(Engine.Run(5, () => Step() == 1));
		for (int step = 1; step <= 6; step++) {
			// A tap 0.35 into each panel's fade moves Step on by one.
			Engine.Run(0.35f);
			Play.Tap(null);
			Assert.Equal(step + 1, Step());
		}
		// A tap at "owari" ends it.
		Engine.Run(0.35f);
		Play.Tap(null);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
