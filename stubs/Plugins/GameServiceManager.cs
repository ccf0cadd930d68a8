// Stand-in for the game-services plug-in (GameServiceManager, on the object tagged "GameService"):
// no network; starts signed out, LogOn signs in, and it keeps completed achievements and the last
// progress reported for each.
using System.Collections.Generic;
using UnityEngine;

public class GameServiceManager : MonoBehaviour
{
	public bool is_signed_in;
	public List<string> Completed = new List<string>();
	public Dictionary<string, double> LastProgress = new Dictionary<string, double>();
	public Dictionary<string, int> Targets = new Dictionary<string, int>();
	public Dictionary<string, int> ProgressCalls = new Dictionary<string, int>();

	public void LogOn()
	{
		is_signed_in = true;
		Debug.Log("GameServiceManager: signed in");
	}

	public void ShowAchievements()
	{
		Debug.Log("GameServiceManager: achievements: " + string.Join(", ", Completed));
	}

	public void Complete(string id)
	{
		if (!Completed.Contains(id)) {
			Completed.Add(id);
		}
		Debug.Log("GameServiceManager: complete " + id);
	}

	public void Progress(string id, double value, int target)
	{
		LastProgress[id] = value;
		Targets[id] = target;
		int calls;
		ProgressCalls.TryGetValue(id, out calls);
		ProgressCalls[id] = calls + 1;
		Debug.Log("GameServiceManager: progress " + id + " " + value + "/" + target);
	}
}
