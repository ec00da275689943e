// Stand-in for UnityEngine's services and plain components (Time, PlayerPrefs, Input, Screen,
// Application, Debug, audio, Animator, TextMesh, Camera, Canvas) and for its physics, reduced to
// boxes about each collider's object: only what the scripts call, written from their calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		// Every frame is a fixed thirtieth of a second of game time.
		public static float deltaTime => Engine.FrameTime * timeScale;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static int GetInt (string key) => values.TryGetValue (key, out object v) && v is int i ? i : 0;
		public static float GetFloat (string key) => values.TryGetValue (key, out object v) && v is float f ? f : 0;
		public static string GetString (string key) => values.TryGetValue (key, out object v) && v is string s ? s : "";
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
		public static void SetString (string key, string value) => values[key] = value;
		public static void DeleteAll () => values.Clear ();
	}

	public struct Touch {
		public Vector2 position, deltaPosition;
	}

	public enum KeyCode { None, Q }

	// The host sets what is pressed for the frame it runs, and the touches held until lifted.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool MouseDown;
		public static KeyCode KeyDown;
		public static readonly List<Touch> Touches = new List<Touch> ();
		public static int touchCount => Touches.Count;
		public static Touch GetTouch (int index) => Touches[index];
		public static bool GetMouseButtonDown (int button) => button == 0 && MouseDown;
		public static bool GetKeyDown (KeyCode key) => key == KeyDown;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel => Engine.Scenes.IndexOf (loadedLevelName);
		// As in Unity, the scene changes at the end of the frame.
		public static void LoadLevel (string name) {
			Engine.PendingScene = name;
		}
		public static void LoadLevel (int index) => LoadLevel (Engine.Scenes[index]);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	// Records what the scripts set; there are no animations to play.
	public class Animator : Behaviour {
		public readonly List<string> Triggers = new List<string> ();
		readonly Dictionary<string, int> integers = new Dictionary<string, int> ();
		public void SetTrigger (string name) => Triggers.Add (name);
		public void SetInteger (string name, int value) => integers[name] = value;
		public int GetInteger (string name) => integers.TryGetValue (name, out int value) ? value : 0;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Behaviour {
		public static Camera main =>
			Engine.Objects.Where (go => go.tag == "MainCamera" && go.activeInHierarchy).Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour {
		public RenderMode renderMode;
		public Camera worldCamera;
	}

	public static class RectTransformUtility {
		// Canvases here are laid out in screen pixels, so a world point is already a screen point.
		public static Vector2 WorldToScreenPoint (Camera camera, Vector3 worldPoint) => worldPoint;
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collision {
		public readonly Collider collider;
		public Collision (Collider collider) { this.collider = collider; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	/// <summary>
	/// Each frame: Rigidbody2D moves its object by its velocity, and every pair of enabled colliders
	/// on active objects, one of them with a Rigidbody, whose boxes overlap is reported to the
	/// scripts of both objects, as triggers when either is one and as collisions otherwise.
	/// </summary>
	public static class Physics {
		internal static readonly HashSet<(Collider, Collider)> Contacts = new HashSet<(Collider, Collider)> ();

		internal static void Step () {
			List<GameObject> active = Engine.Objects.Where (go => go.activeInHierarchy).ToList ();
			foreach (Rigidbody2D body in active.SelectMany (go => go.GetComponents<Rigidbody2D> ())) {
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			}
			List<Collider> colliders = active.SelectMany (go => go.GetComponents<Collider> ()).Where (c => c.enabled).ToList ();
			HashSet<Collider> present = new HashSet<Collider> (colliders), withBody = new HashSet<Collider> (colliders.Where (c => c.GetComponent<Rigidbody> () != null));
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (withBody.Contains (a) || withBody.Contains (b)) && Overlap (a, b)) {
						touching.Add ((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in touching) {
				Report (a, b, Contacts.Contains ((a, b)) ? "Stay" : "Enter");
			}
			foreach ((Collider a, Collider b) in Contacts.Where (pair => !touching.Contains (pair) && present.Contains (pair.Item1) && present.Contains (pair.Item2))) {
				Report (a, b, "Exit");
			}
			Contacts.Clear ();
			Contacts.UnionWith (touching);
		}

		static bool Overlap (Collider a, Collider b) {
			Vector3 pa = a.transform.position, pb = b.transform.position;
			return Math.Abs (pa.x - pb.x) * 2 <= a.size.x + b.size.x && Math.Abs (pa.y - pb.y) * 2 <= a.size.y + b.size.y && Math.Abs (pa.z - pb.z) * 2 <= a.size.z + b.size.z;
		}

		static void Report (Collider a, Collider b, string phase) {
			if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) {
				return;
			}
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage ("OnTrigger" + phase, b);
				b.gameObject.SendMessage ("OnTrigger" + phase, a);
			} else if (phase != "Stay") {
				a.gameObject.SendMessage ("OnCollision" + phase, new Collision (b));
				b.gameObject.SendMessage ("OnCollision" + phase, new Collision (a));
			}
		}
	}
}
