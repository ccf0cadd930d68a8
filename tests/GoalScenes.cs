// The host's part for the goal, pause and tutorial tests: the pause board and the tutorial
// boards as their prefabs hold them, and the start of stage 1's run as Play.Stage1 plays it.
using System;
using UnityEngine;

public static class GoalScenes
{
	// A board prefab: its script and its drawn children by path ("Board/1": child 1 of Board).
	static void Board(string name, Type script, params string[] children)
	{
		Engine.Prefab("Prefabs/" + name, () => {
			GameObject board = Scenes.Art(name, null, script);
			foreach (string c in children) {
				int slash = c.IndexOf('/');
				Scenes.Art(c.Substring(slash + 1), slash < 0 ? board.transform : board.transform.FindChild(c.Substring(0, slash)));
			}
			return board;
		});
	}

	// Prefabs/Pose: stage labels, mission captions and marks, paw pads, help pages, four buttons.
	public static void Pose()
	{
		Engine.Prefab("Prefabs/Pose", () => {
			GameObject board = Scenes.Obj("Pose", null, null, typeof(Pose));
			foreach (string n in new[] { "Board", "m1", "m2", "m3", "Stage1", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6",
				"mission1", "mission2", "mission3", "mission4", "mission5", "mission6", "mission7" }) Scenes.Art(n, board.transform);
			// The help pages are saved hidden.
			for (int i = 1; i <= 4; i++) {
				Scenes.Art("Ex" + i, board.transform).renderer.enabled = false;
				Scenes.Art("ExP" + i, board.transform).renderer.enabled = false;
			}
			for (int i = 1; i <= 3; i++) Scenes.Art("nikukyu" + i, board.transform, typeof(Nikukyu));
			foreach (string n in new[] { "Cancel", "Menu", "Right", "Left" }) Scenes.Button(n, board.transform, typeof(PoseButton));
			return board;
		});
	}

	// The tutorial boards. No script is named for TutorialTap: it gets the one-board script.
	public static void Tutorials()
	{
		Board("TutorialTap", typeof(TutorialParty), "arrow1", "Board");
		Board("TutorialParty", typeof(TutorialParty), "arrow1", "Board");
		Board("TutorialMatatabi", typeof(TutorialMatatabi), "arrow1", "Board");
		Board("TutorialDead", typeof(TutorialDead), "arrow1", "arrow2", "Kuromaku2", "Board", "Board/1", "Board2", "Board2/1");
		Board("TutorialItem", typeof(TutorialItem), "arrow1", "arrow2", "Kuromaku2", "Board", "Board/1", "Board/2");
	}

	// Stage 1 with one more object: a tutorial trigger (tagged Tutorial) or a button.
	public static void Stage1With(Action extra)
	{
		Engine.Scenes["Stage1"] = () => { Scenes.Stage1(); extra(); };
	}

	// Stage 1 loaded with a clear count saved for it, as MISSION keys it.
	public static void LoadCleared(int count)
	{
		Engine.Load("Stage1");
		Engine.Frame();
		Passward key = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		SaveDataManager.SetInt(key.MyEncryption("Stage1Clear"), count);
		Engine.Load("Stage1");
		Engine.Frame();
	}

	// A save as MISSION keys it (-1: none).
	public static int Saved(string name)
	{
		return SaveDataManager.GetInt(GameObject.FindWithTag("EncryptManager").GetComponent<Passward>().MyEncryption(name), -1);
	}

	// A cat's body touches a trigger.
	public static void Touch(GameObject trigger, GameObject cat)
	{
		trigger.SendMessage("OnTriggerEnter2D", cat.transform.FindChild("Body@Fly").GetComponent<Collider2D>());
	}

	// The pointer pressed over an object for one frame, released for the next ones.
	public static void Press(GameObject over)
	{
		Engine.MouseOver = over;
		Engine.MouseDown = true;
		Engine.Frame();
		Engine.MouseDown = false;
	}

	// A key pressed for one frame and released on the next.
	public static void Key(KeyCode key)
	{
		Engine.Keys.Add(key);
		Engine.Frame();
		Engine.Keys.Clear();
		Engine.Frame();
	}

	public static bool Played(string effect)
	{
		return AudioManager.Instance.seSource.oneShots.Exists(c => c.name == effect);
	}

	// Held and released by turns for up to the given seconds, until the condition holds.
	public static bool Fly(float seconds, Func<bool> until)
	{
		for (float t = 0; t < seconds; t += 0.5f) {
			Engine.MouseDown = !Engine.MouseDown;
			if (Engine.Run(0.5f, until)) { Engine.MouseDown = false; return true; }
		}
		Engine.MouseDown = false;
		return until();
	}

	public static Scene1 Scene { get { return GameObject.FindWithTag("MainCamera").GetComponent<Scene1>(); } }
	public static MISSION Mission { get { return GameObject.FindWithTag("MainCamera").GetComponent<MISSION>(); } }
}
