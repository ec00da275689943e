// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour) and for the engine's frame loop, which Engine runs for the host: only what the
// scripts call, written from their calls. Unity messages reach scripts by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destruction happens at once, unlike Unity, which waits until the end of the current
		/// frame; this stub also sends no OnDisable or OnDestroy, which Unity would send.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is GameObject go) {
				foreach (GameObject each in Engine.Objects.Where (each => each.transform.IsChildOf (go.transform)).ToList ()) {
					each.destroyed = true;
					Engine.Objects.Remove (each);
				}
				go.transform.SetParent (null);
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		public static void DontDestroyOnLoad (Object o) {
			((o as GameObject) ?? ((Component)o).gameObject).persistent = true;
		}

		// Clones the object's GameObject with its components and children, as a new active root.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = (original as GameObject) ?? ((Component)(object)original).gameObject;
			GameObject copy = Clone (source, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Enable (copy);
			return original is GameObject ? (T)(object)copy : (T)(object)copy.components[source.components.IndexOf ((Component)(object)original)];
		}

		static GameObject Clone (GameObject source, Transform parent) {
			GameObject copy = new GameObject (source.name + "(Clone)", source.transform.GetType ()) { tag = source.tag };
			copy.active = source.active;
			copy.transform.SetParent (parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Skip (1)) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) {
					b.awoken = b.started = false;
				}
				copy.components.Add (clone);
			}
			foreach (Transform child in source.transform.children) {
				Clone (child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, persistent;

		public GameObject (string name = "GameObject", params Type[] components) {
			this.name = name;
			transform = components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			this.components.Add (transform);
			Engine.Objects.Add (this);
			foreach (Type type in components.Where (type => !typeof (Transform).IsAssignableFrom (type))) {
				AddComponent (type);
			}
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				Engine.Enable (this);
			}
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b && activeInHierarchy && !Engine.Loading) {
				Engine.Awake (b);
			}
			return c;
		}
		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		public T[] GetComponentsInChildren<T> () => ActiveTree ().SelectMany (each => each.components.OfType<T> ()).ToArray ();

		// This object and its descendants that are active, in creation order.
		List<GameObject> ActiveTree () => Engine.Objects.Where (each => each.activeInHierarchy && each.transform.IsChildOf (transform)).ToList ();

		/// <summary>
		/// Only the exact name is compared, unlike Unity, which also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Engine.Objects.FirstOrDefault (each => each.name == name && each.activeInHierarchy);

		// Calls the named method on every script of this object; nothing happens where none has it.
		public void SendMessage (string method, object value = null) {
			// Unity by default logs an error when no script has the method; this stub stays
			// silent.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (b, method, value);
			}
		}

		public void BroadcastMessage (string method, object value = null) {
			foreach (GameObject each in ActiveTree ()) {
				each.SendMessage (method, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T> ();
		public void SendMessage (string method, object value = null) => gameObject.SendMessage (method, value);
		public void BroadcastMessage (string method, object value = null) => gameObject.BroadcastMessage (method, value);
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get => parentTransform; set => SetParent (value); }

		public void SetParent (Transform value) {
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		public bool IsChildOf (Transform other) => this == other || (parentTransform != null && parentTransform.IsChildOf (other));

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles => localRotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt (Vector3 worldPosition) {
			if (worldPosition != position) {
				rotation = Quaternion.LookRotation (worldPosition - position);
			}
		}
	}

	// A UI element's transform; its local x and y are its anchored position and it spans sizeDelta about it.
	public class RectTransform : Transform {
		public Vector2 sizeDelta = new Vector2 (100, 100);
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3 (value.x, value.y, localPosition.z); }

		// Bottom left, top left, top right, bottom right.
		public void GetWorldCorners (Vector3[] corners) {
			// The corners are placed as if the position were the rect's centre, while Unity places
			// them by the pivot, anchors and scale.
			Vector3 p = position;
			float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
			corners[0] = new Vector3 (p.x - w, p.y - h, p.z);
			corners[1] = new Vector3 (p.x - w, p.y + h, p.z);
			corners[2] = new Vector3 (p.x + w, p.y + h, p.z);
			corners[3] = new Vector3 (p.x + w, p.y - h, p.z);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get => isEnabled;
			set {
				bool was = isEnabled;
				isEnabled = value;
				// Only OnEnable is sent: disabling a script sends no OnDisable here, which Unity
				// would send.
				if (value && !was && this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) {
					Engine.Call (b, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string method, float seconds) {
			Engine.Timers.Add (new Engine.Timer { owner = this, method = method, wait = seconds });
		}

		public IEnumerator StartCoroutine (IEnumerator routine) {
			Engine.Timer c = new Engine.Timer { owner = this, routine = routine };
			Engine.Timers.Add (c);
			Engine.Step (c);
			return routine;
		}

		public IEnumerator StartCoroutine (string method) =>
			StartCoroutine ((IEnumerator)Engine.Find (GetType (), method).Invoke (this, null));

		public void StopCoroutine (IEnumerator routine) {
			Engine.Timers.RemoveAll (c => c.routine == routine);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	/// <summary>
	/// The engine's part, driven by the host: the objects of the loaded scene, scene loading and
	/// one frame at a time (physics, Start, Update, Invoke, coroutines, LateUpdate).
	/// </summary>
	public static class Engine {
		public const float FrameTime = 1 / 30f;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		// Scene names in build order, and the host's builder that fills a scene by name.
		public static readonly List<string> Scenes = new List<string> ();
		public static Action<string> Build;
		public static bool Loading { get; private set; }
		internal static string PendingScene;
		// Invokes (by method name) and coroutines (by routine), each waiting its scaled seconds.
		internal static readonly List<Timer> Timers = new List<Timer> ();
		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float wait;
		}

		// Unloads every object that was not kept with DontDestroyOnLoad, then builds and wakes the scene.
		public static void Load (string scene) {
			foreach (GameObject go in Objects.Where (go => go.transform.parent == null && !go.persistent).ToList ()) {
				Object.Destroy (go);
			}
			Timers.RemoveAll (t => !t.owner.gameObject);
			Physics.Contacts.Clear ();
			Application.loadedLevelName = scene;
			int kept = Objects.Count;
			Loading = true;
			Build (scene);
			Loading = false;
			foreach (GameObject go in Objects.Skip (kept).Where (go => go.transform.parent == null).ToList ()) {
				if (go.activeInHierarchy) {
					Enable (go);
				}
			}
		}

		internal static void Enable (GameObject go) {
			if (Loading) {
				return;
			}
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ()) {
				Awake (b);
			}
			foreach (Transform child in go.transform.children.ToList ()) {
				if (child.gameObject.activeInHierarchy) {
					Enable (child.gameObject);
				}
			}
		}

		internal static void Awake (MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled) {
				Call (b, "OnEnable");
			}
		}

		public static void Frame () {
			Physics.Step ();
			List<MonoBehaviour> running = Running ();
			foreach (MonoBehaviour b in running.Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			Each (running, "Update");
			foreach (Timer t in Timers.ToList ()) {
				if (!t.owner.gameObject || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) {
					Timers.Remove (t);
				} else if ((t.wait -= Time.deltaTime) <= Time.deltaTime / 2) {
					if (t.routine != null) {
						Step (t);
					} else {
						Timers.Remove (t);
						Call (t.owner, t.method);
					}
				}
			}
			Each (Running (), "LateUpdate");
			if (PendingScene != null) {
				string scene = PendingScene;
				PendingScene = null;
				Load (scene);
			}
		}

		static List<MonoBehaviour> Running () =>
			Objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<MonoBehaviour> ()).Where (b => b.enabled && b.awoken).ToList ();

		static void Each (List<MonoBehaviour> behaviours, string method) {
			foreach (MonoBehaviour b in behaviours) {
				if (b.enabled && b.gameObject && b.gameObject.activeInHierarchy && !b.destroyed) {
					Call (b, method);
				}
			}
		}

		internal static void Step (Timer c) {
			if (!c.routine.MoveNext ()) {
				Timers.Remove (c);
			} else {
				c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal static MethodInfo Find (Type type, string name) {
			if (!methods.TryGetValue ((type, name), out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				}
				methods[(type, name)] = found;
			}
			return found;
		}

		// Calls a script's method by name, with the value when the method takes one.
		public static void Call (MonoBehaviour b, string method, object value = null) {
			MethodInfo m = Find (b.GetType (), method);
			if (m != null) {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 1 ? new[] { value } : null, null);
			}
		}
	}
}
