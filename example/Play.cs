// The host's run of stage 1: the taps, the animation events and the goal trigger that Unity's
// input, animations and physics would deliver, at 60 frames a second.
using System;
using UnityEngine;

public static class Play
{
	// A fresh engine with the prefabs and the scenes the host can build.
	public static void Setup()
	{
		Engine.Reset();
		Scenes.Prefabs();
		Engine.Scenes["Stage1"] = Scenes.Stage1;
	}

	// Presses and releases the pointer over an object (null: where it rests), one frame each; then
	// the pointer is back where it rested.
	public static void Tap(GameObject target)
	{
		Vector3 rest = Engine.MousePosition;
		Engine.MouseOver = target;
		Engine.MouseDown = true;
		Engine.Frame();
		Engine.MouseDown = false;
		Engine.Frame();
		Engine.MouseOver = null;
		Engine.MousePosition = rest;
	}

	// The fade-in, then the start board; its Start button takes taps after 0.7 s.
	public static void TapStart()
	{
		Engine.Run(5, () => GameObject.Find("StageStart(Clone)") != null);
		Engine.Run(0.8f);
		Tap(GameObject.Find("StageStart(Clone)/Start"));
	}

	// A tap starts the start jump; its animation lifts the cat in, then lets it go.
	public static void Jump()
	{
		Engine.Run(0.2f);
		Tap(null);
		GameObject start = GameObject.Find("Main Camera/MikeStart");
		start.SendMessage("JumpFlagTrue");
		Engine.Run(0.5f);
		start.SendMessage("makeStartFlagTrue");
		Engine.Frame();
	}

	// Plays stage 1 once, from the load to the goal screen; true if the goal screen shows.
	public static bool Stage1(Action<string> log)
	{
		Engine.Load("Stage1");
		GameObject cam = GameObject.FindWithTag("MainCamera");
		GameObject cat = GameObject.Find("Mike");
		GameObject goal = GameObject.Find("Goal");

		TapStart();
		Jump();

		// Held for 0.5 s, released for 0.5 s, until the cat reaches the goal.
		for (int i = 0; cat.transform.position.x < goal.transform.position.x && i < 200; i++) {
			Engine.MouseDown = i % 2 == 0;
			Engine.Run(0.5f);
			if (i < 4) log(string.Format("cat y {0:F2} after 0.5 s {1}", cat.transform.position.y, Engine.MouseDown ? "held" : "released"));
			if (i % 4 == 0) log(string.Format("camera x {0:F2}, cat x {1:F2}", cam.transform.position.x, cat.transform.position.x));
		}
		Engine.MouseDown = false;
		goal.SendMessage("OnTriggerEnter2D", cat.transform.FindChild("Body@Fly").GetComponent<Collider2D>());
		log(string.Format("goal reached at x {0:F2}", cat.transform.position.x));

		// The goal run-in's animation, then the clear character's, end in the goal screen.
		Engine.Run(5, () => cat.GetComponent<Animator>().GetBool("Goal"));
		cat.SendMessage("MakeGoalAnimationTrue");
		GameObject clear = GameObject.Find("Goal/ClearChar");
		Engine.Run(5, () => clear.GetComponent<Animator>().GetBool("Clear"));
		clear.SendMessage("isFinish");
		bool shown = Engine.Run(2, () => GameObject.Find("GoalScreen(Clone)") != null);
		Engine.Run(2);

		MISSION mission = cam.GetComponent<MISSION>();
		log("mission 1 (no death): " + Result(mission.Mission1Flag));
		log("mission 2 (2 cats at the goal): " + Result(mission.Mission2Flag));
		log("mission 3 (3 coins): " + Result(mission.Mission3Flag));
		return shown;
	}

	static string Result(int flag) { return flag == 1 ? "cleared" : "not cleared"; }

	// The clear count saved for a stage, read as MISSION reads it.
	public static int ClearCount(int stage)
	{
		Passward key = GameObject.FindWithTag("EncryptManager").GetComponent<Passward>();
		return SaveDataManager.GetInt(key.MyEncryption("Stage" + stage + "Clear"), 0);
	}
}
