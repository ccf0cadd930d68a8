// The host's part: the objects that the stage scene and its prefabs would hold (tags, child
// names, components the scripts look up). Unity's scene files can't be had, so they are built here.
using System;
using UnityEngine;

public static class Scenes
{
	public static GameObject Obj(string name, Transform parent = null, string tag = null, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		if (tag != null) go.tag = tag;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	// A child that is drawn: a sprite.
	public static GameObject Art(string name, Transform parent, params Type[] components)
	{
		GameObject go = Obj(name, parent, null, components);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static void Arts(Transform parent, params string[] names)
	{
		foreach (string n in names) Art(n, parent);
	}

	// Prefabs the scripts load or that AudioMaker instantiates.
	public static void Prefabs()
	{
		Engine.Prefab("AudioManager", () => Obj("AudioManager", null, "AudioManager", typeof(AudioManager)));
		Engine.Prefab("AudioPlayer", () => Obj("AudioPlayer", null, null, typeof(AudioPlayer)));
		Engine.Prefab("Prefabs/StageStart", () => {
			GameObject board = Obj("StageStart", null, null, typeof(StageStart));
			Arts(board.transform, "Board", "m1", "m2", "m3", "nikukyu1", "nikukyu2", "nikukyu3",
				"Stage1", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6",
				"mission1", "mission2", "mission3", "mission4", "mission5", "mission6", "mission7");
			Button("Start", board.transform, typeof(StageStartButton));
			Art("Menu", board.transform, typeof(Animator), typeof(BoxCollider2D), typeof(MenuBack));
			return board;
		});
		Engine.Prefab("Prefabs/GoalScreen", () => {
			GameObject board = Obj("GoalScreen", null, null, typeof(GoalScreen));
			Arts(board.transform, "Board", "nikukyu1", "nikukyu2", "nikukyu3", "Flower",
				"Stage1", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6",
				"mission1", "mission2", "mission3", "mission4", "mission5", "mission6", "mission7");
			foreach (string m in new[] { "m1", "m2", "m3", "Perfect" }) Art(m, board.transform, typeof(Animator));
			Art("Menu", board.transform, typeof(Animator), typeof(BoxCollider2D), typeof(MenuBack));
			Button("NextStage", board.transform, typeof(NextStage));
			return board;
		});
	}

	// A board button: a collider, the script, and its NonPush / Push looks.
	public static GameObject Button(string name, Transform parent, Type script)
	{
		GameObject b = Obj(name, parent, null, typeof(BoxCollider2D));
		Art("NonPush", b.transform);
		Art("Push", b.transform);
		b.AddComponent(script);
		return b;
	}

	// What every scene holds: the save-key encryption, game services, ads and the audio maker.
	public static void Common()
	{
		Obj("EncryptManager", null, "EncryptManager", typeof(Passward));
		Obj("GameService", null, "GameService", typeof(GameServiceManager), typeof(GooglePlay));
		Obj("Omotenashi", null, "Omotenashi", typeof(OmotenashiManager), typeof(OmotenashiBanner));
		AudioMaker maker = Obj("AudioMaker").AddComponent<AudioMaker>();
		maker.AManager = (GameObject)Resources.Load("AudioManager");
		maker.APlayer = (GameObject)Resources.Load("AudioPlayer");
	}

	// A cat as the stage holds it: its bodies (on the tap layer), wings and the knock-out and goal looks.
	public static GameObject Cat(string name, int type, Vector3 position)
	{
		GameObject cat = Obj(name, null, "Player", typeof(Rigidbody2D), typeof(Animator));
		cat.transform.position = position;
		foreach (string body in new[] { "Body@Fly", "Body@Ground" }) {
			GameObject b = Art(body, cat.transform, typeof(BoxCollider2D), typeof(PlayerCollision));
			b.tag = "Child_Player";
			b.layer = 13;
		}
		Arts(cat.transform, "Body@Surprise", "goalanimation", "Wing1", "BWing1", "Wing1G", "BWingG");
		Art("Matatabi", cat.transform, typeof(Animator));
		cat.AddComponent<Player_A>().TypeOfCat = type;
		return cat;
	}

	// Stage 1: the camera with Scene1 and MISSION, one cat, the start point and the goal.
	public static void Stage1()
	{
		Common();
		GameObject cam = Obj("Main Camera", null, "MainCamera", typeof(Camera), typeof(Rigidbody));
		cam.transform.position = new Vector3(7, 0, -10);
		Art("white", cam.transform);
		GameObject mike = Obj("MikeStart", cam.transform, null, typeof(Rigidbody2D), typeof(Animator), typeof(StartJump));
		mike.transform.localPosition = new Vector3(-7, 0, 10);
		// The pause button, top right, on the layer that a tap passes over.
		GameObject pose = Art("Pose", cam.transform, typeof(BoxCollider2D), typeof(StopButton));
		pose.transform.localPosition = new Vector3(8, 4, 10);
		pose.layer = 19;
		GameObject stars = Obj("Stars", cam.transform, null, typeof(Stars));
		Arts(stars.transform, "Star1", "Star2", "Star3", "star_b1", "star_b2", "star_b3");
		MISSION mission = cam.AddComponent<MISSION>();
		mission.StageNumber = 1;
		mission.Mission1ContentType = 1;
		mission.Mission2ContentType = 4;
		mission.CatsAliveJudgeNumber = 2;
		mission.Mission3ContentType = 6;
		cam.AddComponent<Scene1>();

		Cat("Mike", 0, new Vector3(0, 0, 0));
		Obj("StartPoint", null, "StartPoint", typeof(CheckPoint)).transform.position = new Vector3(0, 0, 0);
		GameObject goal = Obj("Goal", null, "CameraGoal", typeof(BoxCollider2D), typeof(Goal));
		goal.transform.position = new Vector3(GoalX, 0, 0);
		goal.collider2D.isTrigger = true;
		Art("ClearChar", goal.transform, typeof(Animator), typeof(ClearChar));
	}

	public const float GoalX = 30f;
}
