// Stage 1 with more of the stage's objects (items, gimmicks, scenery), played to the moment the
// chosen cat flies, and the contacts the host delivers as Unity's physics would.
using System;
using UnityEngine;

public static class FlightScenes
{
	// Loads stage 1 with the extras built beside it, taps Start and plays the start jump's events.
	public static Scene1 Fly(Action extras = null)
	{
		Play.Setup();
		Engine.Scenes["Stage1"] = () => { Scenes.Stage1(); if (extras != null) extras(); };
		Engine.Load("Stage1");
		Play.TapStart();
		Play.Jump();
		return GameObject.FindWithTag("MainCamera").GetComponent<Scene1>();
	}

	// A stage object: its art, its collider and the given components, at (x, y).
	public static GameObject Thing(string name, string tag, float x, float y, params Type[] components)
	{
		GameObject go = Scenes.Art(name, null, typeof(BoxCollider2D));
		if (tag != null) go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	// A scenery layer: a kinematic body that its script moves.
	public static GameObject Layer(string name, string tag, float x, Type script)
	{
		GameObject go = Thing(name, tag, x, 0, typeof(Rigidbody2D), script);
		go.rigidbody2D.isKinematic = true;
		return go;
	}

	// The cat's flying body enters the object's trigger.
	public static void Touch(GameObject target, GameObject cat)
	{
		target.SendMessage("OnTriggerEnter2D", cat.transform.FindChild("Body@Fly").collider2D);
	}

	// A second cat brought into the flight beside the lead, as Duplicate brings one.
	public static void Join(GameObject cat, float x, float y)
	{
		cat.SetActive(true);
		cat.transform.position = new Vector3(x, y, 0);
		cat.rigidbody2D.velocity = Vector2.zero;
		cat.GetComponent<Player_A>().enableUpdate = true;
	}
}
