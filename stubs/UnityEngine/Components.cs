// Stand-in for the Unity engine: built-in components. Rigidbody2D moves by its velocity each fixed
// step and 2D colliders report overlaps (as rectangles); renderers, animators, audio and cameras
// are plain state. AndroidJava* types let the Android glue compile and do nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
		/// <summary>
		/// Only velocity moves a body here, with no gravity, unlike Unity, where a dynamic body
		/// falls by default.
		/// </summary>
		internal void Step(float dt) { if (velocity != Vector2.zero) position = position + velocity * dt; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal virtual Vector2 HalfSize { get { return new Vector2(0.5f, 0.5f); } }
		internal bool Overlaps(Collider2D other)
		{
			Vector2 a = (Vector2)transform.position + offset, b = (Vector2)other.transform.position + other.offset;
			Vector2 ha = Vector2.Scale(HalfSize, transform.lossyScale), hb = Vector2.Scale(other.HalfSize, other.transform.lossyScale);
			// Every collider is tested as an axis-aligned rectangle, circles included, and
			// rotation is ignored, unlike Unity, which tests the true shapes.
			return Mathf.Abs(a.x - b.x) <= Mathf.Abs(ha.x) + Mathf.Abs(hb.x) && Mathf.Abs(a.y - b.y) <= Mathf.Abs(ha.y) + Mathf.Abs(hb.y);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 HalfSize { get { return size * 0.5f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 HalfSize { get { return new Vector2(radius, radius); } }
	}

	public class Collider : Component { public bool enabled = true; public bool isTrigger; }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; }

	public class Sprite : Object { }
	public class Renderer : Component { public bool enabled = true; }
	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public readonly List<string> triggers = new List<string>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class Animation : Behaviour
	{
		public string lastPlayed;
		public int playCount;
		public bool Play(string animation, PlayMode mode) { lastPlayed = animation; playCount++; return true; }
		public bool Play() { playCount++; return true; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }
		public int playCount;
		/// <summary>
		/// isPlaying stays true until Stop is called, unlike Unity, which clears it when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; playCount++; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { playCount++; }
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		public float orthographicSize = 5f;
		/// <summary>Screen pixels to world units for an orthographic camera at this camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}
}
