// Stands in for the Unity engine, which does not run here: only what the scripts in src/ call, plus a
// small frame loop (Engine.Step) that the host runs. No rendering, no sound; a body turns back along x on a solid collider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, unlike Unity, where setting a tag not defined in the
		/// project throws.
		/// </summary>
		public string tag;
		public int layer;
		public Transform transform;
		internal List<Component> m_Components = new();

		public GameObject(string name)
		{
			this.name = name;
			Engine.m_Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			return component;
		}

		public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Vector3 m_Local;
		Transform m_Parent;
		List<Transform> m_Children = new();

		public Vector3 position
		{
			// Only the parent's position is added here; Unity also applies the parent's rotation
			// and scale.
			get => m_Parent == null ? m_Local : m_Parent.position + m_Local;
			set => m_Local = m_Parent == null ? value : value - m_Parent.position;
		}

		// As in Unity, a child keeps its place in the world when its parent is set, then moves with it.
		public Transform parent
		{
			set
			{
				Vector3 world = position;
				m_Parent = value;
				value.m_Children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) => m_Children[index];
		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		// In degrees.
		public static float Angle(Vector3 from, Vector3 to)
		{
			float lengths = from.magnitude * to.magnitude;
			if (lengths < 1e-15f)
				return 0;
			return (float)Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y + from.z * to.z) / lengths, -1f, 1f)) * Mathf.Rad2Deg;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public enum KeyCode { Space, Joystick1Button0, Joystick2Button0 }

	public static class Input
	{
		// Set by the host for one frame.
		public static Dictionary<string, float> axes = new();
		public static HashSet<KeyCode> keysDown = new();
		/// <summary>
		/// An axis name not set this frame reads 0 here, while Unity throws for an axis not set up
		/// in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public struct LayerMask
	{
		public int value;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		// Unity's default force mode: the force acts for the frame's time.
		public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)force * Time.deltaTime;
		/// <summary>
		/// The body moves at once in this stub; Unity moves it during the next physics step.
		/// </summary>
		public void MovePosition(Vector2 position) => transform.position = position;
	}

	// A box of the given size around its object.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics2D
	{
		// The nearest collider in the mask that the segment crosses; an empty hit where none is.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = 2;
			foreach (Collider2D collider in Engine.All<Collider2D>())
			{
				if ((layerMask & 1 << collider.gameObject.layer) == 0)
					continue;
				Vector3 centre = collider.transform.position;
				float enter = 0, leave = 1;
				Clip(start.x, end.x - start.x, centre.x, collider.size.x, ref enter, ref leave);
				Clip(start.y, end.y - start.y, centre.y, collider.size.y, ref enter, ref leave);
				if (enter <= leave && enter < nearest)
				{
					nearest = enter;
					hit.transform = collider.transform;
					hit.distance = enter * ((Vector3)end - start).magnitude;
				}
			}
			return hit;
		}

		// Narrows [enter, leave] to where start + t * direction is inside the box on one axis.
		static void Clip(float start, float direction, float centre, float size, ref float enter, ref float leave)
		{
			float a = (centre - size / 2 - start) / direction, b = (centre + size / 2 - start) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			leave = Math.Min(leave, Math.Max(a, b));
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> m_Bools = new();
		public void SetBool(string name, bool value) => m_Bools[name] = value;
		public bool GetBool(string name) => m_Bools.TryGetValue(name, out bool value) && value;
	}

	// The host's frame loop, in Unity's order.
	public static class Engine
	{
		internal static List<GameObject> m_Objects = new();
		static HashSet<(Collider2D, Collider2D)> m_Touching = new();

		internal static List<T> All<T>() => m_Objects.Where(o => o.activeSelf).SelectMany(o => o.m_Components.OfType<T>()).ToList();

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour script in All<MonoBehaviour>().Where(s => !s.m_Awoken))
			{
				script.m_Awoken = true;
				Send(script, "Awake");
			}
			foreach (MonoBehaviour script in All<MonoBehaviour>().Where(s => s.enabled && !s.m_Started))
			{
				script.m_Started = true;
				Send(script, "Start");
			}

			foreach (Rigidbody2D body in All<Rigidbody2D>())
				body.transform.position += (Vector3)body.velocity * deltaTime;
			List<Collider2D> colliders = All<Collider2D>();
			// Only the moving collider's own scripts get OnTriggerEnter2D here; Unity also sends
			// it to scripts on the trigger's object.
			foreach (Collider2D collider in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
				foreach (Collider2D other in colliders.Where(c => c != collider))
					if (!collider.Overlaps(other))
						m_Touching.Remove((collider, other));
					else if (m_Touching.Add((collider, other)))
						if (!other.isTrigger)
							collider.GetComponent<Rigidbody2D>().velocity.x *= -1;
						else
							foreach (MonoBehaviour script in collider.gameObject.m_Components.OfType<MonoBehaviour>())
								Send(script, "OnTriggerEnter2D", other);

			foreach (MonoBehaviour script in All<MonoBehaviour>().Where(s => s.enabled && s.m_Started))
				Send(script, "Update");
			Input.axes.Clear();
			Input.keysDown.Clear();
		}

		// Messages are found by name, private or not, as Unity finds them.
		static void Send(MonoBehaviour script, string message, params object[] args) =>
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		Dictionary<string, float> m_Floats = new();

		/// <summary>
		/// This stub always stores the value and returns true; Unity returns false when no exposed
		/// parameter has that name.
		/// </summary>
		public bool SetFloat(string name, float value)
		{
			m_Floats[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value) => m_Floats.TryGetValue(name, out value);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The host's scene builders, by build index.
		public static Action[] scenes;

		public static void LoadScene(int sceneBuildIndex)
		{
			// The scene is replaced at once here; Unity finishes the load in the next frame.
			Engine.m_Objects.Clear();
			scenes[sceneBuildIndex]();
		}
	}
}
