// Stand-in for Unity 4's built-in components (UnityEngine): they hold their values; nothing is
// drawn, played or collided. The physics step that moves bodies is in Engine.cs.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		// The size the art would have (a blank placeholder here): the host sets it.
		public Vector3 size = new Vector3(1, 1, 0);
		Material mat;
		public Material material {
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}
		/// <summary>
		/// Bounds come from the size field the host sets, scaled by lossyScale and centred on the
		/// position, with rotation ignored; Unity takes them from the drawn sprite or mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
		internal override void CopyFrom(Component source)
		{
			Renderer s = (Renderer)source;
			enabled = s.enabled;
			sortingOrder = s.sortingOrder;
			size = s.size;
			if (s.mat != null) mat = new Material(s.mat);
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			sprite = ((SpriteRenderer)source).sprite;
			color = ((SpriteRenderer)source).color;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font = new Font();
		public int fontSize;
		public Color color = Color.white;
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			GUIText s = (GUIText)source;
			text = s.text;
			fontSize = s.fontSize;
			color = s.color;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal override void CopyFrom(Component source) { velocity = ((Rigidbody)source).velocity; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool fixedAngle;
		public float gravityScale = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		internal Vector2 force;
		internal float torque;

		public void AddForce(Vector2 f) { force = force + f; }
		public void AddTorque(float t) { torque += t; }
		internal override void CopyFrom(Component source)
		{
			Rigidbody2D s = (Rigidbody2D)source;
			velocity = s.velocity;
			mass = s.mass;
			isKinematic = s.isKinematic;
			fixedAngle = s.fixedAngle;
			gravityScale = s.gravityScale;
			drag = s.drag;
			angularDrag = s.angularDrag;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			isTrigger = ((Collider2D)source).isTrigger;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			center = ((BoxCollider2D)source).center;
			size = ((BoxCollider2D)source).size;
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		public ContactPoint2D(Vector2 point) { this.point = point; }
	}

	// What the host hands to OnCollisionEnter2D/Stay2D/Exit2D: the other object and the contact points.
	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
		public Collision2D(GameObject other, params Vector2[] points)
		{
			gameObject = other;
			contacts = new ContactPoint2D[points.Length];
			for (int i = 0; i < points.Length; i++) contacts[i] = new ContactPoint2D(points[i]);
		}
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody { get { return gameObject.rigidbody2D; } }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			foreach (KeyValuePair<string, bool> p in ((Animator)source).bools) bools[p.Key] = p.Value;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		bool paused;
		// The clips PlayOneShot was given, so a run can see what sounded.
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return playing && !paused; } }
		public void Play() { playing = clip != null; paused = false; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
		public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1f); }
		/// <summary>
		/// volumeScale is ignored and nothing sounds: the clip is only recorded in oneShots,
		/// whereas Unity plays it at volume times volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip shot, float volumeScale) { if (shot != null) oneShots.Add(shot); }
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			AudioSource s = (AudioSource)source;
			clip = s.clip;
			volume = s.volume;
			pitch = s.pitch;
			loop = s.loop;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				// The Camera component's enabled flag is not checked, so a disabled camera can be
				// returned; Unity's Camera.main gives the first enabled camera tagged MainCamera.
				foreach (GameObject go in Engine.Live()) {
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null) return go.camera;
				}
				return null;
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// Screen pixels to world units through the orthographic view.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			// The camera's rotation is ignored and the view is always treated as orthographic,
			// unlike Unity, which uses the camera's rotation and projection.
			return new Vector3(c.x + (p.x * 2 - 1) * orthographicSize * aspect, c.y + (p.y * 2 - 1) * orthographicSize, c.z + p.z);
		}
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			orthographicSize = ((Camera)source).orthographicSize;
		}
	}
}
