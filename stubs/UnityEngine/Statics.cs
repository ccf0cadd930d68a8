// Stand-in for Unity 4's static services (UnityEngine): Time, Input, Screen, Application,
// Resources, PlayerPrefs (in memory), Physics2D (rays against box colliders), Debug, coroutine yields.
// What the host sets (input, screen, prefabs, scenes) goes through Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		public static int touchCount { get { return Engine.Touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
		public static bool GetMouseButton(int button) { return Engine.Held(button); }
		public static bool GetMouseButtonDown(int button) { return Engine.Held(button) && !Engine.WasHeld(button); }
		public static bool GetMouseButtonUp(int button) { return !Engine.Held(button) && Engine.WasHeld(button); }
		public static bool GetKey(KeyCode key) { return Engine.Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.Keys.Contains(key) && !Engine.KeysBefore.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static int targetFrameRate = -1;
		// A phone build: the host may set another platform.
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}
		public static void Quit()
		{
			quitRequested = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class Resources
	{
		// What the host registered under a path, else a blank placeholder named after the path.
		public static Object Load(string path) { return Load<GameObject>(path); }
		public static T Load<T>(string path) where T : Object { return (T)Engine.Asset(path, typeof(T)); }
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// The nearest enabled box collider of an active object on a layer in the mask along the ray
		// (distance 0: the boxes holding the origin). A box sits at its object's position plus
		// center, its size scaled by the object's scale; rotation is not taken into account.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			Vector2 d = direction / direction.magnitude;
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (BoxCollider2D box in go.GetComponents<BoxCollider2D>()) {
					if (!box.enabled) continue;
					Vector3 scale = go.transform.lossyScale;
					Vector2 c = (Vector2)go.transform.position + box.center;
					Vector2 half = new Vector2(Math.Abs(box.size.x * scale.x), Math.Abs(box.size.y * scale.y)) / 2;
					float enter = 0, exit = distance;
					if (!Slab(origin.x - c.x, d.x, half.x, ref enter, ref exit) || !Slab(origin.y - c.y, d.y, half.y, ref enter, ref exit) || enter >= nearest) continue;
					nearest = enter;
					hit.collider = box;
					hit.point = origin + d * enter;
				}
			}
			return hit;
		}

		// Narrows [enter, exit] to where the ray lies within half of the box's centre on one axis.
		static bool Slab(float from, float d, float half, ref float enter, ref float exit)
		{
			if (d == 0) return Math.Abs(from) <= half;
			float a = (-half - from) / d, b = (half - from) / d;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string>();
		// Layers are numbered as they are first named, after Unity's 8 built-in ones.
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return 8 + names.IndexOf(layerName);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { internal bool done; }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Web request: the scripts only hold it in a field; nothing is fetched.
	public class WWW { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
