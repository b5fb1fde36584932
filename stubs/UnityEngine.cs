// Stand-in for the Unity engine: what src/ calls, and Engine.Step, one frame, for the start.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0}, {y:0}, {z:0})";
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Object {
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject { tag = original.tag, transform = new Transform { position = position, rotation = rotation } };
			foreach (var c in original.components)
				copy.Add((Component)c.MemberwiseClone());
			GameObject.scene.Add(copy);
			return copy;
		}
		public static void Destroy(GameObject obj) => obj.destroyed = true;
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public string tag;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		internal bool started, destroyed;
		public T AddComponent<T>() where T : Component, new() => Add(new T());
		internal T Add<T>(T c) where T : Component {
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
	}

	public class Rigidbody : Component {
		public bool useGravity;
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class GUIText : Component {
		public string text;
	}

	public class Camera : Component {
		public const float width = 800, height = 480;
		public static Camera main;

		// 60 degree vertical field of view.
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			// Unlike Unity, which uses the camera's rotation, its fieldOfView and the real screen
			// size, this stub ignores rotation and fixes 800 by 480 pixels and 60 degrees.
			float perPixel = p.z * (float)System.Math.Tan(System.Math.PI / 6) / (height / 2);
			return transform.position + new Vector3((p.x - width / 2) * perPixel, (p.y - height / 2) * perPixel, p.z);
		}
	}

	public static class Input {
		public static bool fire1;
		public static Vector3 mousePosition;
		public static bool GetButton(string name) => name == "Fire1" && fire1;
	}

	public static class GUI {
		/// <summary>
		/// Unity draws a button and reports a single click; this stub draws nothing and returns
		/// true on every frame that fire1 is held inside r.
		/// </summary>
		public static bool Button(Rect r, string text) {
			float x = Input.mousePosition.x, y = Camera.height - Input.mousePosition.y;
			return Input.fire1 && x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) => loadedLevelName = name;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int>();
		/// <summary>
		/// Kept in memory only, unlike Unity, which saves prefs between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class Engine {
		public static void Step(float dt) {
			Time.deltaTime = dt;
			foreach (var o in GameObject.scene.ToList()) {
				if (!o.started)
					Call(o, "Start");
				o.started = true;
				Call(o, "Update");
			}
			var bodies = GameObject.scene.Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList();
			foreach (var r in bodies) {
				if (r.useGravity)
					r.velocity.y -= 9.81f * dt;
				r.transform.position += r.velocity * dt;
			}
			foreach (var a in bodies)
				foreach (var b in bodies) {
					var d = a.transform.position - b.transform.position;
					if (a != b && d.x * d.x + d.y * d.y + d.z * d.z < 5 * 5)
						Call(a.gameObject, "OnCollisionStay", new Collision { gameObject = b.gameObject });
				}
			foreach (var o in GameObject.scene)
				Call(o, "OnGUI");
			GameObject.scene.RemoveAll(o => o.destroyed);
		}

		static void Call(GameObject o, string name, params object[] args) {
			foreach (var b in o.components.OfType<MonoBehaviour>())
				b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
		}
	}
}
